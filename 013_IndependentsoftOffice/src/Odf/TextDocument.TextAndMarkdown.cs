namespace Independentsoft.Office.Odf
{
	public partial class TextDocument : Document
	{
#if ODF_PACKAGE_OBJECT_TABLES
		// Left out of the build: nothing calls it, and the object tables it reads (PackageFile.ObjectData,
		// ObjectReplacements, EmbeddedObjects, manifestObjectReplacements) are held by no file.
		/// <summary>
		/// Lists manifest entries that are neither standard package parts, configuration or
		/// thumbnail entries, nor entries already known as object data, object replacements or
		/// embedded objects.
		/// </summary>
		private System.Collections.Generic.List<string> GetMetaDataKeys(PackageFile packageFile)
		{
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();

			// Without a manifest there is nothing to list, so an empty list is returned rather
			// than null.
			if (manifest == null)
			{
				return list;
			}

			using (System.Collections.Generic.Dictionary<string, byte[]>.KeyCollection.Enumerator enumerator = manifest.Keys.GetEnumerator())
			{
				while (true)
				{
					if (!enumerator.MoveNext())
					{
						break;
					}
					string text = enumerator.Current;

					if (!(text == "styles.xml"))
					{
						if (!(text == "meta.xml"))
						{
							if (!(text == "settings.xml"))
							{
								if (!(text == "META-INF/manifest.xml"))
								{
									if (!(text == "content.xml"))
									{
										if (!(text == "mimetype"))
										{
											if (!(text == "Thumbnails/thumbnail.png"))
											{
												if (!text.StartsWith("Configurations2"))
												{
													if (!text.StartsWith("Thumbnails"))
													{
														if (!packageFile.ObjectData.ContainsKey(text))
														{
															if (!packageFile.ObjectReplacements.ContainsKey(text))
															{
																if (!packageFile.EmbeddedObjects.ContainsKey(text))
																{
																	if (manifestObjectReplacements != null)
																	{
																		if (manifestObjectReplacements.ContainsKey(text))
																		{
																			continue;
																		}
																	}
																	list.Add(text);
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			return list;
		}
#endif

		public string ToText()
		{
			return ToTextInternal();
		}

		/// <summary>
		/// Paragraph and heading elements each add a CRLF, so the plain text follows the order of
		/// the flattened content elements with one line per block.
		/// </summary>
		private string ToTextInternal()
		{
			string text = "";
			using (System.Collections.Generic.IEnumerator<IContentElement> enumerator = GetContentElements().GetEnumerator())
			{
				while (true)
				{
					if (!enumerator.MoveNext())
					{
						break;
					}
					IContentElement current = enumerator.Current;

					if (!(current is Paragraph))
					{
						if (!(current is Heading))
						{
							if (!(current is Tab))
							{
								if (!(current is LineBreak))
								{
									if (!(current is Space))
									{
										if (current is Text)
										{
											Text textElement = (Text)current;
											text += textElement.Value;
										}
									}
									else
									{
										Space space = (Space)current;
										// A count of zero or less is treated as a single space,
										// matching the Markdown path.
										if (space.Count > 0)
										{
											int i = 0;
											while (i < space.Count)
											{
												text += " ";
												i++;
											}
										}
										else
										{
											text += " ";
										}
									}
								}
								else
								{
									text += "\r\n";
								}
							}
							else
							{
								text += "\t";
							}
						}
						else
						{
							text += "\r\n";
						}
					}
					else
					{
						text += "\r\n";
					}
				}
			}
			return text;
		}

		public void SaveAsMarkdown(string file)
		{
			SaveAsMarkdown(file, false);
		}

		public void SaveAsMarkdown(string file, bool overwrite)
		{
			// Without overwrite an existing file is never replaced; the check runs before
			// conversion, so no work is done when it fails.
			if (!overwrite)
			{
				if (System.IO.File.Exists(file))
				{
					throw new System.IO.IOException("File already exists: " + file);
				}
			}

			string markdown = ToMarkdown();
			System.IO.File.WriteAllText(file, markdown, System.Text.Encoding.UTF8);
		}

		/// <summary>
		/// The Markdown is written as UTF-8 bytes without a byte-order mark, starting at the
		/// stream's current position; the stream is left open.
		/// </summary>
		public void SaveAsMarkdown(System.IO.Stream stream)
		{
			string markdown = ToMarkdown();
			System.Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(markdown);
			stream.Write(bytes, 0, bytes.Length);
		}

		public string ToMarkdown()
		{
			return ToMarkdownInternal();
		}

		private string ToMarkdownInternal()
		{
			// Note counters and collected note lists are reset on every call, so converting the
			// same document twice numbers footnotes from 1 again instead of continuing from the
			// previous run.
			footnoteCount = 0;
			endnoteCount = 0;
			footnoteDefinitions = new System.Collections.Generic.List<string>();
			endnoteDefinitions = new System.Collections.Generic.List<string>();
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			TextDocumentBody articleBody = Body;

			if (articleBody != null)
			{
				if (Body.Content != null)
				{
					using (System.Collections.Generic.IEnumerator<ITextContent> enumerator = Body.Content.GetEnumerator())
					{
						while (true)
						{
							if (!enumerator.MoveNext())
							{
								break;
							}
							ITextContent current = enumerator.Current;
							AppendTextContent(stringBuilder, current, 0);
						}
					}
				}
			}

			// Footnote definitions come before endnote definitions, and each group gets its own
			// rule; with no notes of either kind nothing is appended after the body.
			if (footnoteDefinitions.Count > 0)
			{
				stringBuilder.AppendLine();
				stringBuilder.AppendLine("---");
				stringBuilder.AppendLine();
				using (System.Collections.Generic.List<string>.Enumerator enumerator2 = footnoteDefinitions.GetEnumerator())
				{
					while (true)
					{
						if (!enumerator2.MoveNext())
						{
							break;
						}
						string definition = enumerator2.Current;
						stringBuilder.AppendLine(definition);
					}
				}
			}

			if (endnoteDefinitions.Count > 0)
			{
				stringBuilder.AppendLine();
				stringBuilder.AppendLine("---");
				stringBuilder.AppendLine();
				using (System.Collections.Generic.List<string>.Enumerator enumerator2 = endnoteDefinitions.GetEnumerator())
				{
					while (true)
					{
						if (!enumerator2.MoveNext())
						{
							break;
						}
						string definition = enumerator2.Current;
						stringBuilder.AppendLine(definition);
					}
				}
			}

			return stringBuilder.ToString();
		}

		/// <summary>
		/// listLevel is handed unchanged through sections so nested content keeps the depth of its
		/// surrounding list; unrecognised content types add nothing.
		/// </summary>
		private void AppendTextContent(System.Text.StringBuilder builder, ITextContent content, int listLevel)
		{
			Heading heading = content as Heading;

			if (heading != null)
			{
				AppendHeading(builder, (Heading)content);
			}
			else
			{
				Paragraph paragraph = content as Paragraph;

				if (paragraph != null)
				{
					AppendParagraph(builder, (Paragraph)content);
				}
				else
				{
					Table table = content as Table;

					if (table != null)
					{
						GetString(builder, (Table)content);
					}
					else
					{
						if (content is List)
						{
							AppendChildList(builder, (List)content, listLevel);
						}
						else
						{
							if (content is Section)
							{
								Section section = (Section)content;

								if (section.Content != null)
								{
									using (System.Collections.Generic.IEnumerator<ITextContent> enumerator = section.Content.GetEnumerator())
									{
										while (true)
										{
											if (!enumerator.MoveNext())
											{
												break;
											}
											ITextContent sectionContent = enumerator.Current;
											AppendTextContent(builder, sectionContent, listLevel);
										}
									}
								}
							}
							else if (content is SoftPageBreak)
							{
								builder.AppendLine();
								builder.AppendLine("---");
								builder.AppendLine();
							}
						}
					}
				}
			}
		}

		private void AppendHeading(System.Text.StringBuilder builder, Heading heading)
		{
			int level = heading.Level;
			// Markdown supports heading levels 1 to 6 only, so the level is clamped: 0 or below
			// gives "#", and 9 gives "######".
			int markdownLevel = System.Math.Min(System.Math.Max(level, 1), 6);
			builder.Append(new string('#', markdownLevel));
			builder.Append(' ');
			if (heading.Content != null)
			{
				using (System.Collections.Generic.IEnumerator<IParagraphContent> enumerator = heading.Content.GetEnumerator())
				{
					while (true)
					{
						if (!enumerator.MoveNext())
						{
							break;
						}
						IParagraphContent content = enumerator.Current;
						builder.Append(AppendParagraphContent(content));
					}
				}
			}
			builder.AppendLine();
			builder.AppendLine();
		}

		private void AppendParagraph(System.Text.StringBuilder builder, Paragraph paragraph)
		{
			Independentsoft.Office.Odf.Styles.ParagraphStyle style = GetParagraphStyle(paragraph.Style);

			if (style != null)
			{
				if (style.ParagraphProperties != null)
				{
					// Page and column breaks both become a horizontal rule; a break before is
					// written ahead of the paragraph and a break after follows it, even for empty
					// paragraphs.
					if (style.ParagraphProperties.BreakBefore == Independentsoft.Office.Odf.Styles.Break.Page || style.ParagraphProperties.BreakBefore == Independentsoft.Office.Odf.Styles.Break.Column)
					{
						builder.AppendLine("---");
						builder.AppendLine();
					}
				}
			}

			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			if (paragraph.Content != null)
			{
				using (System.Collections.Generic.IEnumerator<IParagraphContent> enumerator = paragraph.Content.GetEnumerator())
				{
					while (true)
					{
						if (!enumerator.MoveNext())
						{
							break;
						}
						IParagraphContent content = enumerator.Current;
						stringBuilder.Append(AppendParagraphContent(content));
					}
				}
			}
			string text = stringBuilder.ToString();

			// A paragraph that is only whitespace emits a single blank line instead of text plus a
			// blank line, so empty paragraphs still separate blocks without doubling the gap.
			if (string.IsNullOrEmpty(text.Trim()))
			{
				builder.AppendLine();
			}
			else
			{
				if (style != null)
				{
					if (style.ParagraphProperties != null)
					{
						if (style.ParagraphProperties.TextAlignment == Independentsoft.Office.Odf.Styles.TextAlignment.Center)
						{
							// Markdown has no alignment, so centered paragraphs are only flagged
							// with an HTML comment placed directly in front of the text.
							builder.Append("<!-- center -->");
						}
					}
				}

				builder.AppendLine(text);
				builder.AppendLine();
			}

			if (style != null)
			{
				if (style.ParagraphProperties != null)
				{
					if (style.ParagraphProperties.BreakAfter == Independentsoft.Office.Odf.Styles.Break.Page || style.ParagraphProperties.BreakAfter == Independentsoft.Office.Odf.Styles.Break.Column)
					{
						builder.AppendLine("---");
						builder.AppendLine();
					}
				}
			}
		}

		private string AppendParagraphContent(IParagraphContent content)
		{
			if (content is Text)
			{
				return EscapeText(((Text)content).Value);
			}

			if (content is AttributedText)
			{
				return GetString((AttributedText)content);
			}

			if (content is Hyperlink)
			{
				Hyperlink hyperlink = (Hyperlink)content;
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

				if (hyperlink.Content != null)
				{
					using (System.Collections.Generic.IEnumerator<IParagraphContent> enumerator = hyperlink.Content.GetEnumerator())
					{
						while (true)
						{
							if (!enumerator.MoveNext())
							{
								break;
							}
							IParagraphContent linkContent = enumerator.Current;
							stringBuilder.Append(AppendParagraphContent(linkContent));
						}
					}
				}

				string text = stringBuilder.ToString();

				// A link with no visible text shows its target as its label; a null target becomes
				// an empty string, so [](…) with an empty target is possible.
				if (string.IsNullOrEmpty(text))
				{
					string locationText = hyperlink.Location;
					if (locationText == null)
					{
						locationText = "";
					}
					text = locationText;
				}

				string location = hyperlink.Location;
				if (location == null)
				{
					location = "";
				}
				return "[" + text + "](" + location + ")";
			}

			if (content is Tab)
			{
				return "\t";
			}

			if (content is LineBreak)
			{
				// Two trailing spaces before the newline force a Markdown hard line break, keeping
				// the line inside the same paragraph.
				return "  \n";
			}

			Space space;
			int spaceCount;

			if (content is Space)
			{
				space = (Space)content;
				// A space count of zero or less still stands for one space, so a Space element
				// never disappears from the output.
				spaceCount = ((space.Count <= 0) ? 1 : space.Count);
				return new string(' ', spaceCount);
			}

			if (content is SoftPageBreak)
			{
				return "  \n";
			}

			if (content is Note)
			{
				Note note = (Note)content;
				string noteText = string.Empty;
				noteText = AppendNote(note);
				if (note.NoteClass == NoteClass.Footnote)
				{
					// Footnotes are numbered in document order as they are met, so the first
					// footnote becomes [^1] and the third [^3]; the definition is queued and
					// written after the body.
					footnoteCount++;
					string footnoteLabel = footnoteCount.ToString();
					footnoteDefinitions.Add("[^" + footnoteLabel + "]: " + noteText);
					return "[^" + footnoteLabel + "]";
				}

				if (note.NoteClass == NoteClass.Endnote)
				{
					// Endnotes get an "endnote" prefix, for example [^endnote2], so their labels
					// never collide with the purely numeric footnote labels.
					endnoteCount++;
					string endnoteLabel = "endnote" + endnoteCount.ToString();
					endnoteDefinitions.Add("[^" + endnoteLabel + "]: " + noteText);
					return "[^" + endnoteLabel + "]";
				}

				return "";
			}

			if (content is Annotation)
			{
				Annotation annotation = (Annotation)content;
				System.Text.StringBuilder stringBuilder2 = new System.Text.StringBuilder();

				if (annotation.Content != null)
				{
					using (System.Collections.Generic.IEnumerator<ITextContent> enumerator2 = annotation.Content.GetEnumerator())
					{
						while (true)
						{
							if (!enumerator2.MoveNext())
							{
								break;
							}
							ITextContent current = enumerator2.Current;

							if (current is Paragraph)
							{
								Paragraph paragraph = (Paragraph)current;

								if (paragraph.Content != null)
								{
									using (System.Collections.Generic.IEnumerator<IParagraphContent> enumerator3 = paragraph.Content.GetEnumerator())
									{
										while (true)
										{
											if (!enumerator3.MoveNext())
											{
												break;
											}
											IParagraphContent paragraphContent = enumerator3.Current;
											stringBuilder2.Append(AppendParagraphContent(paragraphContent));
										}
									}
								}
							}
						}
					}
				}

				// Comment text is trimmed and written inline as an HTML comment; only paragraphs
				// directly inside the annotation are read, and an annotation with no text produces
				// nothing.
				string commentText = stringBuilder2.ToString().Trim();

				if (!string.IsNullOrEmpty(commentText))
				{
					return "<!-- Annotation: " + commentText + " -->";
				}

				return "";
			}

			if (content is Bookmark)
			{
				Bookmark bookmark = (Bookmark)content;

				if (!string.IsNullOrEmpty(bookmark.Name))
				{
					return "<!-- Bookmark: " + bookmark.Name + " -->";
				}

				return "";
			}

			// Only the start of a bookmark range leaves a marker, so a range bookmark appears
			// once, like a point bookmark.
			if (content is BookmarkStart)
			{
				BookmarkStart bookmarkStart = (BookmarkStart)content;

				if (!string.IsNullOrEmpty(bookmarkStart.Name))
				{
					return "<!-- Bookmark: " + bookmarkStart.Name + " -->";
				}

				return "";
			}

			if (content is BookmarkEnd)
			{
				return "";
			}

			if (content is Independentsoft.Office.Odf.Drawing.Frame)
			{
				return AppendFrame((Independentsoft.Office.Odf.Drawing.Frame)content);
			}

			// Only a Frame yields an image, and frames are already caught above, so any other
			// shape produces no text.
			if (content is Independentsoft.Office.Odf.Drawing.Shape)
			{
				if (content is Independentsoft.Office.Odf.Drawing.Frame)
				{
					return AppendFrame((Independentsoft.Office.Odf.Drawing.Frame)content);
				}
				return "";
			}

			if (content is Ruby)
			{
				Ruby ruby = (Ruby)content;
				System.Text.StringBuilder stringBuilder3 = new System.Text.StringBuilder();

				if (ruby.Content != null)
				{
					using (System.Collections.Generic.IEnumerator<IParagraphContent> enumerator3 = ruby.Content.GetEnumerator())
					{
						while (true)
						{
							if (!enumerator3.MoveNext())
							{
								break;
							}
							IParagraphContent rubyContent = enumerator3.Current;
							stringBuilder3.Append(AppendParagraphContent(rubyContent));
						}
					}
				}

				string baseText = stringBuilder3.ToString();
				string annotationText = "";

				if (ruby.RubyText != null)
				{
					if (!string.IsNullOrEmpty(ruby.RubyText.Text))
					{
						annotationText = ruby.RubyText.Text;
					}
				}

				// Ruby annotation text follows its base text in parentheses; without annotation
				// text only the base text is returned.
				if (!string.IsNullOrEmpty(annotationText))
				{
					return baseText + " (" + annotationText + ")";
				}
				return baseText;
			}

			string contentText = content.ToString();

			if (string.IsNullOrEmpty(contentText))
			{
				return "";
			}

			// The fallback keeps an element's ToString() text only when the type overrides it; the
			// default ToString() returns the type's full name, which would otherwise leak into the
			// output as literal text.
			if (content.GetType().FullName != contentText)
			{
				return EscapeText(contentText);
			}

			return "";
		}
	}
}
