/*
 * Turns a Word paragraph into tagged markup text appended to a StringBuilder, with inline style
 * text gathered from alignment, indentation, spacing, shading and borders. Numbering lookups go
 * from a numbering instance ID to its abstract numbering and then to that definition's levels, all
 * read from the shared numberingDefinitions field. AppendParagraph picks the tag from
 * GetHeadingLevel and the caller's bullet flag, builds the style through AppendBorders and
 * GetBorderCss, then writes runs, hyperlinks, bookmarks and simple fields through WriteRun,
 * WriteHyperlink and AppendSimpleField.
 */
using System;
using System.Security;
using System.Text;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.Numbering;

namespace Independentsoft.Office.Word
{
	public partial class WordDocument : OfficeDocument	{

		/// <summary>
		/// Gives one of two table strings for a numbering instance, decided only by the format of
		/// the first level (index 0) of its abstract numbering. Bullet and every unmatched case
		/// share the same string: no numbering definitions, no instance with this ID, no abstract
		/// numbering with the linked ID, no levels, or a None format. If a match yields nothing,
		/// the loops keep scanning later entries with the same IDs before falling back.
		/// </summary>
		private string GetListKind(int numId)
		{
			if(this.numberingDefinitions != null)
			{
				foreach (NumberingDefinitionInstance numbering in this.numberingDefinitions.Numberings)
				{
					if(numbering.ID == numId)
					{
						int abstractNumberingID = numbering.AbstractNumberingID;

						foreach (AbstractNumbering abstractNumbering in this.numberingDefinitions.AbstractNumberings)
						{
							if(abstractNumbering.ID == abstractNumberingID)
							{
								if(abstractNumbering.Levels.Count > 0)
								{
									NumberingFormat format = abstractNumbering.Levels[0].Format;

									if (format == NumberingFormat.Bullet)
									{
										// Same string as the fallback, so a bulleted list and an
										// unresolved list come out alike.
										return StringTable.GetString(96740);
									}
									else if (format != NumberingFormat.None)
									{
										return StringTable.GetString(96745);
									}
								}
							}
						}
					}
				}
			}

			return StringTable.GetString(96740);
		}
		/// <summary>
		/// Gives a table string for the format of one level of a numbering instance, or null when
		/// nothing matches. The first level whose number equals the argument decides at once, so a
		/// level with a format outside the six listed cases returns null even if a later level has
		/// the same number.
		/// </summary>
		private string GetLevelLabel(int numId, int level)
		{
			if (this.numberingDefinitions != null)
			{
				foreach (NumberingDefinitionInstance numbering in this.numberingDefinitions.Numberings)
				{
					if (numbering.ID == numId)
					{
						int abstractNumberingID = numbering.AbstractNumberingID;

						foreach (AbstractNumbering abstractNumbering in this.numberingDefinitions.AbstractNumberings)
						{
							if (abstractNumbering.ID == abstractNumberingID)
							{
								foreach (NumberingLevel numberingLevel in abstractNumbering.Levels)
								{
									if(numberingLevel.Level == level)
									{
										switch (numberingLevel.Format)
										{
											case NumberingFormat.Decimal:
											{
												return StringTable.GetString(96746);
											}
											case NumberingFormat.LowerLetter:
											{
												return StringTable.GetString(96754);
											}
											case NumberingFormat.UpperLetter:
											{
												return StringTable.GetString(96766);
											}
											case NumberingFormat.LowerRoman:
											{
												return StringTable.GetString(96714);
											}
											case NumberingFormat.UpperRoman:
											{
												return StringTable.GetString(96726);
											}
											case NumberingFormat.Bullet:
											{
												return StringTable.GetString(96674);
											}
											default:
											{
												return null;
											}
										}
									}
								}
							}
						}
					}
				}
			}

			return null;
		}
		/// <summary>
		/// Maps a paragraph style name to a heading level from 1 to 6, or 0 when the name is null,
		/// empty or unmatched. The name is lowercased and trimmed before comparison. Each level
		/// from 1 to 6 accepts either of two names, and two further names also map to levels 1 and
		/// 2.
		/// </summary>
		private int GetHeadingLevel(string styleName)
		{
			if(!String.IsNullOrEmpty(styleName))
			{
				string temp = styleName.ToLower().Trim();

				if (temp == StringTable.GetString(96681) || temp == StringTable.GetString(96688))
				{
					return 1;
				}
				if (temp == StringTable.GetString(96698) || temp == StringTable.GetString(96645))
				{
					return 2;
				}
				if (temp == StringTable.GetString(96655) || temp == StringTable.GetString(96662))
				{
					return 3;
				}
				if (temp == StringTable.GetString(96352) || temp == StringTable.GetString(96363))
				{
					return 4;
				}
				if (temp == StringTable.GetString(96373) || temp == StringTable.GetString(96380))
				{
					return 5;
				}
				if (temp == StringTable.GetString(96326) || temp == StringTable.GetString(96337))
				{
					return 6;
				}
				if (temp == StringTable.GetString(32227))
				{
					return 1;
				}
				if (temp == StringTable.GetString(96347))
				{
					return 2;
				}
			}
			
			return 0;
		}
		/// <summary>
		/// Writes one paragraph as an opening tag, its content and a matching closing tag; a null
		/// paragraph writes nothing. The closing tag reuses paragraphTag, so the chosen tag opens
		/// and closes the element.
		/// </summary>
		private void AppendParagraph(StringBuilder builder, Paragraph paragraph, bool hasBullet)
		{
			if(paragraph == null)
			{
				return;
			}

			StringBuilder style = new StringBuilder();
			string paragraphTag = StringTable.GetString(9157);

			int headingLevel = this.GetHeadingLevel(paragraph.StyleName);

			// A heading tag is used only when the paragraph is not bulleted; with the bullet flag
			// set, the bullet tag wins even for a heading style.
			if(headingLevel > 0 && !hasBullet)
			{
				paragraphTag = string.Format(StringTable.GetString(96290), headingLevel);
			}
			else if(hasBullet)
			{
				paragraphTag = StringTable.GetString(96297);
			}

			if(paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Center)
			{
				style.Append(StringTable.GetString(96298));
			}
			else if(paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Right)
			{
				style.Append(StringTable.GetString(96257));
			}
			else if(paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Both)
			{
				style.Append(StringTable.GetString(96277));
			}

			// Int32.MinValue marks a value that was never set; together with the greater-than-zero
			// test, only positive values produce style text. Dividing by 20 turns twentieths of a
			// point into points, so a left indent of 720 becomes 36.
			if(paragraph.Indentation != null)
			{
				if (paragraph.Indentation.Left != Int32.MinValue && paragraph.Indentation.Left > 0)
				{
					style.Append(string.Format(StringTable.GetString(96491), paragraph.Indentation.Left / 20.0));
				}

				if (paragraph.Indentation.Right != Int32.MinValue && paragraph.Indentation.Right > 0)
				{
					style.Append(string.Format(StringTable.GetString(96510), paragraph.Indentation.Right / 20.0));
				}

				if (paragraph.Indentation.FirstLine != Int32.MinValue && paragraph.Indentation.FirstLine > 0)
				{
					style.Append(string.Format(StringTable.GetString(96468), paragraph.Indentation.FirstLine / 20.0));
				}

				if (paragraph.Indentation.Hanging != Int32.MinValue && paragraph.Indentation.Hanging > 0)
				{
					// The hanging amount is passed twice, once for each of two placeholders in the
					// format string.
					style.Append(string.Format(StringTable.GetString(96427), paragraph.Indentation.Hanging / 20.0, paragraph.Indentation.Hanging / 20.0));
				}
			}
			
			if(paragraph.Spacing != null)
			{
				if (paragraph.Spacing.Before != Int32.MinValue && paragraph.Spacing.Before > 0)
				{
					style.Append(string.Format(StringTable.GetString(96405), paragraph.Spacing.Before / 20.0));
				}

				if (paragraph.Spacing.After != Int32.MinValue && paragraph.Spacing.After > 0)
				{
					style.Append(string.Format(StringTable.GetString(98153), paragraph.Spacing.After / 20.0));
				}

				// Exact and Auto both divide the line value by 20. Any other rule divides by 240,
				// which gives a multiple of a single line, so 360 becomes 1.5.
				if(paragraph.Spacing.Line > 0)
				{
					if(paragraph.Spacing.LineRule == LineSpacingRule.Exact)
					{
						style.Append(string.Format(StringTable.GetString(98174), paragraph.Spacing.Line / 20.0));
					}
					else if(paragraph.Spacing.LineRule == LineSpacingRule.Auto)
					{
						style.Append(string.Format(StringTable.GetString(98174), paragraph.Spacing.Line / 20.0));
					}
					else
					{
                        var lineHeight = paragraph.Spacing.Line / 240.0;

                        style.Append(string.Format(StringTable.GetString(98133), lineHeight));
					}
				}
			}

			if (paragraph.Shading != null)
			{
				if (paragraph.Shading.BackgroundColor != null && paragraph.Shading.BackgroundColor.Length > 0)
				{
					string temp = paragraph.Shading.BackgroundColor;

                    // A colour equal to the table string 29831, or one not exactly six characters
                    // long, adds no background.
                    if (temp != StringTable.GetString(29831) && temp.Length == 6)
                    {
                        style.Append(StringTable.GetString(98091) + temp + StringTable.GetString(98111));
                    }
                }
			}

			this.AppendBorders(style, paragraph);

			// The style wrapper is added only when at least one style piece was collected;
			// otherwise the tag carries no style text.
			string styleString = style.Length > 0 ? string.Format(StringTable.GetString(98048), style) : "";

			builder.Append(StringTable.GetString(27458) + paragraphTag + styleString + StringTable.GetString(27467));

			if (paragraph.Content != null)
			{
				// Only runs, hyperlinks, bookmark starts and simple fields are written; any other
				// content kind is skipped.
				foreach (IParagraphContent item in paragraph.Content)
				{
					if (item is Run run)
					{
						this.WriteRun(builder, run);
					}
					else if(item is Hyperlink hyperlink)
					{
						this.WriteHyperlink(builder, hyperlink);
					}
					else if(item is BookmarkStart bookmark)
					{
						// Bookmarks without a name write nothing. The name goes through
						// SecurityElement.Escape, which replaces <, >, &, quote and apostrophe
						// with their entities.
						if (!string.IsNullOrEmpty(bookmark.Name))
						{
							builder.Append(StringTable.GetString(98063) + SecurityElement.Escape(bookmark.Name) + StringTable.GetString(98072));
						}
					}
					else if (item is Independentsoft.Office.Word.Fields.SimpleField field)
					{
						this.AppendSimpleField(builder, field);
					}
				}
			}

			builder.AppendLine(StringTable.GetString(96565) + paragraphTag + StringTable.GetString(27467));
		}

		/// <summary>
		/// Appends one style declaration per side whose border is present and whose style is
		/// neither Nil nor None, each side with its own prefix. GetBorderCss returns null only for
		/// a null border, which these checks already exclude, so every visible side gets a
		/// declaration.
		/// </summary>
		private void AppendBorders(StringBuilder builder, Paragraph paragraph)
		{
			TopBorder border = paragraph.TopBorder;

			if(border != null)
			{
				if(paragraph.TopBorder.Style != StandardBorderStyle.Nil && paragraph.TopBorder.Style != StandardBorderStyle.None)
				{
					string temp = this.GetBorderCss(paragraph.TopBorder);

					if (temp != null)
					{
						builder.Append(StringTable.GetString(98274) + temp + StringTable.GetString(98111));
					}
				}
			}

			if(paragraph.BottomBorder != null)
			{
				if (paragraph.BottomBorder.Style != StandardBorderStyle.Nil && paragraph.BottomBorder.Style != StandardBorderStyle.None)
				{
					string temp = this.GetBorderCss(paragraph.BottomBorder);

					if (temp != null)
					{
						builder.Append(StringTable.GetString(98289) + temp + StringTable.GetString(98111));
					}
				}
			}

			if (paragraph.LeftBorder != null)
			{
				if (paragraph.LeftBorder.Style != StandardBorderStyle.Nil && paragraph.LeftBorder.Style != StandardBorderStyle.None)
				{
					string temp = this.GetBorderCss(paragraph.LeftBorder);

					if (temp != null)
					{
						builder.Append(StringTable.GetString(98241) + temp + StringTable.GetString(98111));
					}
				}
			}

			if (paragraph.RightBorder != null)
			{
				if (paragraph.RightBorder.Style != StandardBorderStyle.Nil && paragraph.RightBorder.Style != StandardBorderStyle.None)
				{
					string temp = this.GetBorderCss(paragraph.RightBorder);

					if (temp != null)
					{
						builder.Append(StringTable.GetString(98255) + temp + StringTable.GetString(98111));
					}
				}
			}

            // After the sides, appends one more string, once, when at least one side is visible;
            // the outer null test only skips the inner check when all four borders are null.
            if (paragraph.TopBorder != null || paragraph.BottomBorder != null || paragraph.LeftBorder != null || paragraph.RightBorder != null)
            {
                if ((paragraph.TopBorder != null && paragraph.TopBorder.Style != StandardBorderStyle.Nil && paragraph.TopBorder.Style != StandardBorderStyle.None)
                    || (paragraph.BottomBorder != null && paragraph.BottomBorder.Style != StandardBorderStyle.Nil && paragraph.BottomBorder.Style != StandardBorderStyle.None)
                    || (paragraph.LeftBorder != null && paragraph.LeftBorder.Style != StandardBorderStyle.Nil && paragraph.LeftBorder.Style != StandardBorderStyle.None)
                    || (paragraph.RightBorder != null && (paragraph.RightBorder.Style != StandardBorderStyle.Nil && paragraph.RightBorder.Style != StandardBorderStyle.None)))
                {
                    builder.Append(StringTable.GetString(98268));
                }
            }
		}

		/// <summary>
		/// Builds one border declaration from width, line style and colour, formatted in that order
		/// into table string 98190; returns null only for a null border.
		/// </summary>
		private string GetBorderCss(Border border)
		{
			if(border == null )
			{
				return null;
			}
			
			int width = border.Width;

			double pixelWidth = 1.0;

			// Width is taken as eighths of a point: 12 gives 1.5. A zero or negative width keeps
			// the default of 1.0.
			if(width > 0)
			{
				pixelWidth = border.Width / 8.0;
			}

			// Thin borders are raised to a floor of 0.5, so width 2 (0.25) becomes 0.5.
			if(pixelWidth < 0.5)
			{
				pixelWidth = 0.5;
			}

			string style = StringTable.GetString(22242);

			switch (border.Style)
			{
				// Several Word styles fold into the same value: the dashed kinds and the dash-dot
				// kinds share one string, and double and triple share another. Any style not
				// listed gets the same string as the starting value.
				case StandardBorderStyle.Dashed:
				case StandardBorderStyle.DashedLine:
				case StandardBorderStyle.DashedLineSmallGap:
				{
					style = StringTable.GetString(98221);
					break;
				}
				case StandardBorderStyle.Dotted:
				case StandardBorderStyle.DottedLine:
				{
					style = StringTable.GetString(23565);
					break;
				}
				case StandardBorderStyle.DoubleLine:
				case StandardBorderStyle.Triple:
				{
					style = StringTable.GetString(98226);
					break;
				}
				case StandardBorderStyle.DashDotStrokesLine:
				case StandardBorderStyle.DotDashLine:
				case StandardBorderStyle.DotDotDashLine:
				{
					style = StringTable.GetString(98221);
					break;
				}
				case StandardBorderStyle.Inset:
				{
					style = StringTable.GetString(98235);
					break;
				}
				case StandardBorderStyle.Outset:
				{
					style = StringTable.GetString(98177);
					break;
				}
				default:
				{
					style = StringTable.GetString(22242);
					break;
				}
			}

			string color = StringTable.GetString(98182);

			// A custom colour is used only when it is exactly six characters and differs from
			// table string 29831; it is then prefixed with table string 27424, otherwise the
			// default colour stays.
			if (border.Color != null && border.Color != StringTable.GetString(29831) && border.Color.Length == 6)
			{
				color = StringTable.GetString(27424) + border.Color;
			}

			return string.Format(StringTable.GetString(98190), pixelWidth, style, color);
		}

		/// <summary>
		/// Writes the runs and hyperlinks inside a simple field; any other content is dropped, and
		/// a null field or null content writes nothing.
		/// </summary>
		private void AppendSimpleField(StringBuilder builder, Independentsoft.Office.Word.Fields.SimpleField field)
		{
			if (field == null || field.Content == null)
			{
				return;
			}

			foreach (IParagraphContent content in field.Content)
			{
				if (content is Run run)
				{
					this.WriteRun(builder, run);
				}
				else if (content is Hyperlink hyperlink)
				{
					this.WriteHyperlink(builder, hyperlink);
				}
			}
		}

	}
}
