/*
 * Converts the paragraphs and runs of a Word document into OpenDocument-style text markup,
 * appending the result to a caller-supplied StringBuilder. WriteParagraph picks a heading or plain
 * paragraph element, gathers inline formatting fragments (alignment, indents, spacing, shading
 * and, through WriteBorder and CreateBorder, borders), then hands each piece of paragraph content
 * to WriteRun, WriteHyperlink or WriteSimpleField. WriteRun wraps its text in nested spans. Some
 * spans name fixed styles and one carries inline attributes, and it closes them in reverse order
 * so the nesting stays balanced. GetOutlineLevel maps style names to heading levels, and
 * GetStandardListStyleLevelNumFmt maps a numbering instance and level to a list-style-type
 * fragment.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Text;

using Independentsoft.Office;
using Independentsoft.Office.Word;

namespace Independentsoft.Office.Word
{
	public partial class WordDocument : OfficeDocument
	{
		/// <summary>
		/// Follows the numbering chain from the instance whose ID equals num, to the abstract
		/// numbering it points at, to the level whose Level equals level, and returns the first
		/// matching level's format as a list-style-type fragment. It returns null when there are no
		/// numbering definitions, when nothing matches, or when the format is not one of the six
		/// mapped kinds. For example, num 3 pointing at abstract 0, whose level 1 has LowerRoman
		/// format, gives list-style-type="lower-roman".
		/// </summary>
		private string GetStandardListStyleLevelNumFmt(int num, int level)
		{
			if (numberingDefinitions == null)
			{
				return null;
			}

			foreach (Independentsoft.Office.Word.Numbering.NumberingDefinitionInstance numberingDefinitionInstance in numberingDefinitions.Numberings)
			{
				if (numberingDefinitionInstance.ID == num)
				{
					int abstractNumberingID = numberingDefinitionInstance.AbstractNumberingID;

					foreach (Independentsoft.Office.Word.Numbering.AbstractNumbering abstractNumbering in numberingDefinitions.AbstractNumberings)
					{
						if (abstractNumbering.ID == abstractNumberingID)
						{
							// If this abstract numbering lacks the requested level, the outer
							// loops keep scanning, so a later instance with the same ID can still
							// supply a match.
							foreach (Independentsoft.Office.Word.Numbering.NumberingLevel numberingLevel in abstractNumbering.Levels)
							{
								if (numberingLevel.Level == level)
								{
									switch (numberingLevel.Format)
									{
										case NumberingFormat.Decimal:
											return "list-style-type=\"decimal\"";
										case NumberingFormat.LowerLetter:
											return "list-style-type=\"lower-alpha\"";
										case NumberingFormat.UpperLetter:
											return "list-style-type=\"upper-alpha\"";
										case NumberingFormat.LowerRoman:
											return "list-style-type=\"lower-roman\"";
										case NumberingFormat.UpperRoman:
											return "list-style-type=\"upper-roman\"";
										// Every bullet format maps to "disc", whatever bullet
										// character the level defines.
										case NumberingFormat.Bullet:
											return "list-style-type=\"disc\"";
										default:
											return null;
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
		/// Returns 0 for null, empty or unrecognised style names, which WriteParagraph treats as
		/// "not a heading".
		/// </summary>
		private int GetOutlineLevel(string styleName)
		{
		    if(String.IsNullOrEmpty(styleName))
		    {
		        return 0;
		    }
		    
		    // Lower-casing and trimming make the match ignore case and surrounding spaces, so "
		    // Heading 2 " yields 2.
		    string styleNameLower = styleName.ToLower().Trim();
		    
		    switch (styleNameLower)
		    {
			    case "heading 1":
			    case "1 heading":
				    return 1;
			    case "heading 2":
			    case "2 heading":
				    return 2;
			    case "heading 3":
			    case "3 heading":
				    return 3;
			    case "heading 4":
			    case "4 heading":
				    return 4;
			    case "heading 5":
			    case "5 heading":
				    return 5;
			    case "heading 6":
			    case "6 heading":
				    return 6;
			    case "placeholder-level-1-style":
				    return 1;
			    case "placeholder-level-2-style":
				    return 2;
			    default:
				    return 0;
		    }	        
		}
		
		
		private void WriteParagraph(StringBuilder content, Paragraph paragraph, bool isListParagraph)
		{
		    if(paragraph == null)
		    {
		        return;
		    }
		    
			string elementName = "text:p";
			
			// The heading level comes only from the paragraph's style name, not from any
			// outline-level property of the paragraph itself.
			int outlineLevel = GetOutlineLevel(paragraph.StyleName);
			
			// A list paragraph always stays a plain paragraph, even when its style names a
			// heading.
			if (outlineLevel > 0 && !isListParagraph)
			{
				// The outline-level attribute is folded into elementName, so the opening tag
				// becomes <text:h text:outline-level="N" ...>.
				elementName = string.Format("text:h text:outline-level=\"{0}\"", outlineLevel);
			}
			else if (isListParagraph)
			{
				elementName = "text:p";
			}
			
			// Collects space-terminated name="value" fragments from alignment, indentation,
			// spacing, shading and borders, in that order. When any exist, they are wrapped into a
			// single style attribute.
			StringBuilder attribute = new StringBuilder();
			
			// Left alignment and unset alignment add nothing.
			if (paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Center)
			{
				attribute.Append("fo:text-align=\"center\" ");
			}
			else if (paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Right)
			{
				attribute.Append("fo:text-align=\"end\" ");
			}
			else if (paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Both)
			{
				attribute.Append("fo:text-align=\"justify\" ");
			}
			
			if(paragraph.Indentation != null)
			{
				// Int32.MinValue marks an unset value. Zero and negative values are skipped as
				// well, so only positive indents are written, each divided by 20 (a Left of 720
				// gives 36).
				if (paragraph.Indentation.Left != Int32.MinValue && paragraph.Indentation.Left > 0)
				{
					attribute.Append(string.Format("fo:margin-left=\"{0}in\" ", paragraph.Indentation.Left / 20.0));
				}
				
				if (paragraph.Indentation.Right != Int32.MinValue && paragraph.Indentation.Right > 0)
				{
					attribute.Append(string.Format("fo:margin-right=\"{0}in\" ", paragraph.Indentation.Right / 20.0));
				}
				
				if (paragraph.Indentation.FirstLine != Int32.MinValue && paragraph.Indentation.FirstLine > 0)
				{
					attribute.Append(string.Format("fo:text-indent=\"{0}in\" ", paragraph.Indentation.FirstLine / 20.0));
				}
				
				// A positive hanging indent emits its own margin-left and a negative text-indent,
				// both holding the same value. This comes after any Left fragment, so both
				// margin-left fragments can appear.
				if (paragraph.Indentation.Hanging != Int32.MinValue && paragraph.Indentation.Hanging > 0)
				{
					attribute.Append(string.Format("fo:margin-left=\"{0}in\" fo:text-indent=\"-{1}in\" ", paragraph.Indentation.Hanging / 20.0, paragraph.Indentation.Hanging / 20.0));
				}
			}
			
			if(paragraph.Spacing != null)
			{
				if (paragraph.Spacing.Before != Int32.MinValue && paragraph.Spacing.Before > 0)
				{
					attribute.Append(string.Format("fo:margin-top=\"{0}in\" ", paragraph.Spacing.Before / 20.0));
				}
				
				if (paragraph.Spacing.After != Int32.MinValue && paragraph.Spacing.After > 0)
				{
					attribute.Append(string.Format("fo:margin-bottom=\"{0}in\" ", paragraph.Spacing.After / 20.0));
				}
				
				// Line spacing is written only when positive. The exact and minimum rules both
				// produce an at-least fragment with the value divided by 20, so 240 gives 12pt.
				// Any other rule divides by 240, so 360 gives 1.5.
				if (paragraph.Spacing.Line > 0)
				{
					if (paragraph.Spacing.LineRule == LineSpacingRule.Exact)
					{
						attribute.Append(string.Format("style:line-height-at-least=\"{0}pt\" ", paragraph.Spacing.Line / 20.0));
					}
					else if (paragraph.Spacing.LineRule == LineSpacingRule.Minimum)
					{
						attribute.Append(string.Format("style:line-height-at-least=\"{0}pt\" ", paragraph.Spacing.Line / 20.0));
					}
					else
					{
						double value = ((double)paragraph.Spacing.Line) / 240;
						attribute.Append(string.Format("fo:line-height=\"{0}%\" ", value));
					}
				}
			}
			
			if(paragraph.Shading != null)
			{
				// Only a six-character value other than "auto" becomes a background color,
				// prefixed with "#". Other lengths are dropped.
				if (paragraph.Shading.BackgroundColor != null && paragraph.Shading.BackgroundColor.Length > 0)
				{
					string color = paragraph.Shading.BackgroundColor;

					if (color != "auto" )
					{
						if (color.Length == 6)
						{
							attribute.Append("fo:background-color=\"#" + color + "\" ");
						}
					}
				}
			}
			
			// Border fragments, plus padding when any border is drawn, land in the same builder
			// after the shading.
			WriteBorder(attribute, paragraph);
			
			string paragraphAttribute = attribute.Length > 0 ? string.Format("style=\"{0}\"", attribute) : "";
			
			content.Append("<" + elementName + " " + paragraphAttribute + ">");
			
			// Content types other than runs, hyperlinks, bookmark starts and simple fields are
			// skipped. A bookmark start with an empty name produces nothing.
			if (paragraph.Content != null)
			{
				foreach (IParagraphContent obj in paragraph.Content)
				{
					if( obj is Run)
					{
					    WriteRun(content, obj as Run);					    
					}
					else if( obj is Hyperlink) 
					{
					    WriteHyperlink(content, obj as Hyperlink);
					}
					else if( obj is BookmarkStart) 
					{
					    BookmarkStart bookmarkStart = obj as BookmarkStart;
					    
					    if(!String.IsNullOrEmpty(bookmarkStart.Name))
					    {
					        // The bookmark name is XML-escaped before it is placed in the
					        // attribute.
					        content.Append("<text:bookmark-start text:name=\"" + SecurityElement.Escape(bookmarkStart.Name) + "\" />");
					    }					    
					}
					else if( obj is Independentsoft.Office.Word.Fields.SimpleField) 
					{
					    WriteSimpleField(content, obj as Independentsoft.Office.Word.Fields.SimpleField);
					}
				}
			}
			
			content.AppendLine("</" + elementName + ">");
		}
		
		/// <summary>
		/// Appends one fragment for each side whose border exists and whose style is neither Nil
		/// nor None, using CreateBorder for the value. It adds a single fixed padding fragment when
		/// at least one side qualifies.
		/// </summary>
		private void WriteBorder(StringBuilder attribute, Paragraph paragraph)
		{
			TopBorder border = paragraph.TopBorder;
			
			if (border != null)
			{
				StandardBorderStyle style = paragraph.TopBorder.Style;
				
				if (style != StandardBorderStyle.Nil)
				{
					StandardBorderStyle style1 = paragraph.TopBorder.Style; 
						
					if (style1 != StandardBorderStyle.None)
					{
						string topBorder = CreateBorder(paragraph.TopBorder);
						
						if (topBorder != null)
						{
							attribute.Append("fo:border-top=\"" + topBorder + "\" ");
						}	
					}
				}
			}
			
			if (paragraph.BottomBorder != null && (paragraph.BottomBorder.Style != StandardBorderStyle.Nil && paragraph.BottomBorder.Style != StandardBorderStyle.None))
			{	
				string bottomBorder = CreateBorder(paragraph.BottomBorder);
				
				if (bottomBorder != null)
				{
					attribute.Append("fo:border-bottom=\"" + bottomBorder + "\" ");
				}			
			}
			
			if(paragraph.LeftBorder != null && (paragraph.LeftBorder.Style != StandardBorderStyle.Nil && paragraph.LeftBorder.Style != StandardBorderStyle.None))
			{
				string leftBorder = CreateBorder(paragraph.LeftBorder);
				
				if (leftBorder != null)
				{
					attribute.Append("fo:border-left=\"" + leftBorder + "\" ");
				}
			}
			
			if (paragraph.RightBorder != null && (paragraph.RightBorder.Style != StandardBorderStyle.Nil && paragraph.RightBorder.Style != StandardBorderStyle.None))
			{
				string rightBorder = CreateBorder(paragraph.RightBorder);
				
				if (rightBorder != null)
				{
					attribute.Append("fo:border-right=\"" + rightBorder + "\" ");
				}
			}

			// When all four sides are null, no padding is added. The next check also covers sides
			// that exist but are Nil or None.
			if (paragraph.TopBorder == null && paragraph.BottomBorder == null && paragraph.LeftBorder == null && paragraph.RightBorder == null)
			{
				return;
			}

			if ((paragraph.TopBorder != null && (paragraph.TopBorder.Style != StandardBorderStyle.Nil && paragraph.TopBorder.Style != StandardBorderStyle.None)) || (paragraph.BottomBorder != null && (paragraph.BottomBorder.Style != StandardBorderStyle.Nil && paragraph.BottomBorder.Style != StandardBorderStyle.None)) || (paragraph.LeftBorder != null && (paragraph.LeftBorder.Style != StandardBorderStyle.Nil && paragraph.LeftBorder.Style != StandardBorderStyle.None)) || (paragraph.RightBorder != null && (paragraph.RightBorder.Style != StandardBorderStyle.Nil && paragraph.RightBorder.Style != StandardBorderStyle.None)))
			{
				attribute.Append("fo:padding=\"0.035cm\" ");
			}
		}
		
		/// <summary>
		/// Builds a "width style color" string. The width is border.Width divided by 8, falling
		/// back to 1.0 when the width is not positive and floored at 0.5. Width 12 gives "1.5cm
		/// dashed #FF0000" for a dashed red border, and width 2 gives 0.25, which is raised to 0.5.
		/// </summary>
		private string CreateBorder(Border border)
		{
			if (border == null)
			{
				return null;
			}
			
			int width = border.Width;
			
			double point;

			if (width > 0)
			{
				point = border.Width / 8.0;
			}
			else
			{
				point = 1.0;
			}
			
			if (point < 0.5)
			{
				point = 0.5;
			}
			
			string style = "solid";
			
			// Several dash-and-dot patterns fall back to "dashed" and triple lines to "double".
			// Inset and outset both become "ridge", and every unlisted style becomes "solid".
			switch (border.Style)
			{
				case StandardBorderStyle.Dashed:
				case StandardBorderStyle.DashedLine:
				case StandardBorderStyle.DashedLineSmallGap:
					style = "dashed";
					break;
				case StandardBorderStyle.Dotted:
				case StandardBorderStyle.DottedLine:
					style = "dotted";
					break;
				case StandardBorderStyle.DoubleLine:
				case StandardBorderStyle.Triple:
					style = "double";
					break;
				case StandardBorderStyle.DashDotStrokesLine:
				case StandardBorderStyle.DotDashLine:
				case StandardBorderStyle.DotDotDashLine:
					style = "dashed";
					break;
				
				case StandardBorderStyle.Outset:
				case StandardBorderStyle.Inset:
					style = "ridge";
					break;
					
				default:
					style = "solid";
					break;
			}
			
			string color = "windowtext";
			
			// Null, "auto" and any value not exactly six characters long fall back to the
			// "windowtext" keyword.
			if (border.Color != null && border.Color != "auto" && border.Color.Length == 6)
			{
				color = "#" + border.Color;
			}

			return string.Format("{0}cm {1} {2}", point, style, color);
		}
		
		/// <summary>
		/// Writes only the runs and hyperlinks inside the field's content. The field instruction
		/// itself is not written, and other content types are skipped.
		/// </summary>
		private void WriteSimpleField(StringBuilder content, Independentsoft.Office.Word.Fields.SimpleField simpleField)
		{
		    if(simpleField == null || simpleField.Content == null)
		    {
		        return;
		    }
		    
			foreach (IParagraphContent obj in simpleField.Content)
			{
				if( obj is Run)
				{				    
				    WriteRun(content, obj as Run);				    
				}
				else if( obj is Hyperlink) 
				{
					WriteHyperlink(content, obj as Hyperlink);
				}
			}
		}
		
		private void WriteRun(StringBuilder content, Run run)
		{
			if(run == null)
			{
			    return;
			}
			
			// attribute holds inline fragments for one extra span. onlyTextElementNameList holds
			// opening tags for spans that refer to fixed style names (T1, T2 and so on) rather
			// than inline attributes.
			StringBuilder attribute = new StringBuilder();
			List<string> onlyTextElementNameList = new List<string>();
			
			// Bold is added before italic, so a bold italic run opens the T2 span first and the T1
			// span inside it.
			if (run.Bold == ExtendedBoolean.True)
			{
				onlyTextElementNameList.Add("text:span text:style-name=\"T2\"");
			}

			if (run.Italic == ExtendedBoolean.True)
			{
				onlyTextElementNameList.Add("text:span text:style-name=\"T1\"");
			}
			
			if(run.Underline != null && run.Underline.Pattern != UnderlinePattern.None)
			{
				onlyTextElementNameList.Add("text:span text:style-name=\"T4\"");
			}
			
			// Single and double strikethrough both map to the same T5 span.
			if(run.SingleStrikethrough == ExtendedBoolean.True || run.DoubleStrikethrough == ExtendedBoolean.True)
			{
				onlyTextElementNameList.Add("text:span text:style-name=\"T5\"");
			}
			
			// FontSize is in half-points, so 24 becomes 12pt.
			if (run.FontSize > 0)
			{
				attribute.Append(string.Format("fo:font-size=\"{0}pt\" ", ((double)run.FontSize) / (2.0)));
			}
			
			if (run.Color != null && run.Color.Color != null && run.Color.Color.Length > 0)
			{
				string color = run.Color.Color;

				if (color != "auto" )
				{
					if (color.Length == 6)
					{
						attribute.Append("fo:color=\"#" + color + "\" ");
					}
				}
			}
			
			// Highlight colors that GetHightlightColor cannot map, returned as null, are skipped.
			if (run.HighlightColor != HighlightColor.None)
			{
				string highlight = GetHightlightColor(run.HighlightColor);
				if (highlight != null)
				{
					attribute.Append("fo:background-color=\"" + highlight + "\" ");
				}
			}

			string style_font_family = GetStyleFontFamily(run);

			if (!String.IsNullOrEmpty(style_font_family))
			{
				attribute.Append("style:font-name=\"" + style_font_family + "\" ");
			}
			
			// Superscript and subscript exclude each other, and each adds a named span rather than
			// an inline attribute.
			if (run.VerticalAlignment == VerticalAlignment.Superscript)
			{
				onlyTextElementNameList.Add("text:span text:style-name=\"T6\"");
			}
			else if (run.VerticalAlignment == VerticalAlignment.Subscript)
			{
				onlyTextElementNameList.Add("text:span text:style-name=\"T7\"");
			}
			

			if (run.SmallCaps == ExtendedBoolean.True)
			{
				attribute.Append("fo:font-variant=\"small-caps\" ");
			}

			if (run.CapitalLetters == ExtendedBoolean.True)
			{
				attribute.Append("fo:text-transform=\"uppercase\" ");
			}
			
			// Character spacing is divided by 20, so 40 gives 2pt. Negative values are kept, which
			// condenses the text.
			if (run.Spacing != Int32.MinValue && run.Spacing != 0)
			{
				double twips = (double)run.Spacing / (20.0);
				attribute.Append(string.Format("fo:letter-spacing=\"{0}pt\" ", twips));
			}
			
			// A scale of 100, or any value that is not positive, is left out. Other values are
			// divided by 100, so 150 is written as 1.5.
			if (run.TextScale > 0 && run.TextScale != 100)
			{
				double scale = ((double)run.TextScale) / (100.0);
				attribute.Append(string.Format("style:font-scale=\"{0}%\" ", scale));
			}
			
			// Position is in half-points, so 6 gives "3pt 58%". Negative values lower the text.
			if (run.Position != Int32.MinValue && run.Position != 0)
			{
				double halfPoint = (double)run.Position / (2.0);
				
				attribute.Append(string.Format("style:text-position=\"{0}pt 58%\" ", halfPoint));
			}
			

			if (run.Shadow == ExtendedBoolean.True)
			{
				attribute.Append("fo:text-shadow=\"gray 0.05in 0.05in 1 1\" ");
			}
			
			if (run.Outline == ExtendedBoolean.True)
			{
				attribute.Append("style:text-outline=\"true\" ");
			}			

			if (run.Emboss == ExtendedBoolean.True)
			{
				attribute.Append("fo:text-emboss=\"true\" ");
			}
		
			if (run.Imprint == ExtendedBoolean.True)
			{
				attribute.Append("fo:text-imprint=\"true\" ");
			}
			
			if (run.HiddenText == ExtendedBoolean.True)
			{
				attribute.Append("fo:visibility=\"hidden\" ");
			}
			
			string textAttribute;

			if(attribute.Length > 0)
			{
				textAttribute = string.Format("style=\"{0}\"", attribute); 
			}
			else
			{
				textAttribute = "";
			}
			
			// Named-style spans open in list order. The inline-attribute span, if any, opens
			// innermost, just around the content.
			foreach( string elementName in onlyTextElementNameList)
			{
				content.Append("<"+ elementName + ">");
			}
			
			if (textAttribute.Length > 0)
			{
				content.Append("<text:span " + textAttribute + ">");
			}
			
			if (run.Content != null)
			{
				foreach (IRunContent obj in run.Content)
				{
					// Text is XML-escaped. Null text values are skipped.
					if( obj is Text)
					{
						string value = ((Text)obj).Value; 

						if (value != null)
						{
							content.Append(SecurityElement.Escape(value));
						}

					}
					else if( obj is Tab) 
					{
						content.Append("<text:tab />");
					}
					else if( obj is Break) 
					{
						Break _break = obj as Break;
						
						// Page breaks become soft page breaks and column breaks become column
						// breaks. Every other break type becomes a line break.
						if( _break.Type == BreakType.Page)
						{
							content.Append("<text:soft-page-break />");
						}
						else if(_break.Type == BreakType.Column)
						{
							content.Append("<text:column-break />");
						}
						else
						{
							content.Append("<text:line-break />");
						}
					}
					else if( obj is DrawingObject) 
					{
						WriteDrawingObject(content, obj as DrawingObject);
					}
					else if( obj is Symbol) 
					{
						WriteSymbol(content, obj as Symbol);
					}
					else if( obj is NonBreakingHyphen) 
					{
						content.Append("<text:non-breaking-hyphen />");
					}
					else if( obj is SoftHyphen) 
					{
						content.Append("<text:soft-hyphen />");
					}
					else if( obj is CarriageReturn) 
					{
						// A carriage return is written the same way as a plain line break.
						content.Append("<text:line-break />");
					}
					else if( obj is Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference) 
					{
						WriteFootnoteReference(content, obj as Independentsoft.Office.Word.FootnoteEndnote.FootnoteReference);
					}
					else if( obj is Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference) 
					{
						WriteEndnoteReference(content, obj as Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference);
					}
				}
			}
			
			// The inline span closes first, matching its innermost opening.
			if (textAttribute.Length > 0)
			{
				content.Append("</text:span>");
			}
			

			// Named spans close in reverse order of opening, so the tags stay properly nested, for
			// example T2 outside T1.
			for (int i = onlyTextElementNameList.Count - 1; i >= 0 ; i--)
			{
				content.Append("</" + onlyTextElementNameList[i] + ">");
			}
		}
	}
}
