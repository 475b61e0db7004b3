using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents a find match.
	/// </summary>
	public class FindResult
	{
		/// <summary>
		/// Start, Length and Text are copied from the match once, in the constructor. Nothing in
		/// this class updates them after a Replace or Delete.
		/// </summary>
		private Document document;
		private ParagraphText paragraphText;
		private TextMatch match;
		private FindOptions options;
		private int start;
		private int length;
		private string text;

		internal FindResult(Document document, ParagraphText paragraphText, TextMatch match, FindOptions options)
		{
			this.document = document;
			this.paragraphText = paragraphText;
			this.match = match;
			this.options = options;
			this.start = match.Start;
			this.length = match.Length;
			this.text = match.Value;
		}


		/// <summary>
		/// Replaces the matched text with the inserted text.
		/// </summary>
		/// <param name="newText">New text</param>
		/// <returns></returns>
		public bool Replace(string newText)
		{
			// The string written is the one the match builds from newText and the find options,
			// not newText as passed.
			return FindReplaceEngine.ReplaceText(this, match.GetReplacement(newText, options));
		}


		/// <summary>
		/// Replaces the matched text with the inline text.
		/// </summary>
		/// <param name="attributedText">Inline text</param>
		/// <returns></returns>
		public bool Replace(AttributedText attributedText)
		{
			// A single inline text is wrapped in a one-item list so that it follows the same path
			// as the list overload.
			IList<AttributedText> attributedTexts = new List<AttributedText>();
			attributedTexts.Add(attributedText);
			return FindReplaceEngine.ReplaceWithAttributedTexts(this, attributedTexts, options);
		}



		/// <summary>
		/// Replaces the matched text with the inserted text.
		/// </summary>
		/// <param name="attributedTexts">Inline texts</param>
		/// <returns></returns>
		public bool Replace(IList<AttributedText> attributedTexts)
		{
			return FindReplaceEngine.ReplaceWithAttributedTexts(this, attributedTexts, options);
		}


		/// <summary>
		/// Replaces the matched text with the text content.
		/// </summary>
		/// <param name="content">Text content</param>
		/// <returns></returns>
		public bool Replace(IList<IParagraphContent> content)
		{
			return FindReplaceEngine.ReplaceWithContent(this, content, options);
		}



		/// <summary>
		/// Replaces the paragraph containing the matched text with the paragraph.
		/// </summary>
		/// <param name="paragraph">A paragraph</param>
		/// <returns></returns>
		public bool Replace(Paragraph paragraph)
		{
			// Without a hosting paragraph or heading there is nothing to swap, so false is
			// returned before the engine is called.
			if (paragraphText.TextHost == null)
			{
				return false;
			}

			return FindReplaceEngine.ReplaceElement(document, paragraphText.TextHost, paragraph, options);
		}


		/// <summary>
		/// Replaces the heading containing the matched text with the heading.
		/// </summary>
		/// <param name="heading">Heading</param>
		/// <returns></returns>
		public bool Replace(Heading heading)
		{
			// Same guard as the paragraph overload: a match with no host cannot have its heading
			// replaced.
			if (paragraphText.TextHost == null)
			{
				return false;
			}

			return FindReplaceEngine.ReplaceElement(document, paragraphText.TextHost, heading, options);
		}


		/// <summary>
		/// Deletes the matched text.
		/// </summary>
		/// <returns></returns>
		public bool Delete()
		{
			// Deleting is a replace with an empty string, so it returns the same success value as
			// Replace(string).
			return FindReplaceEngine.ReplaceText(this, "");
		}


		/// <summary>
		/// Returns the matched text.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return text;
		}


		/// <summary>
		/// Gets the matched content.
		/// </summary>
		public IContentElement Element
		{
			get
			{
				// The positions are recomputed from the stored start and length on every read.
				// Null is returned when the match spans no position.
				IList<TextNodePosition> targets = FindReplaceEngine.GetSpannedPositions(paragraphText, start, length);

				if (targets.Count > 0)
				{
					return targets[0].Element;
				}

				return null;
			}
		}



		/// <summary>
		/// Gets the matched text.
		/// </summary>
		public string Text
		{
			get
			{
				return text;
			}
		}


		/// <summary>
		/// Gets either the paragraph or the heading that host the matched text.
		/// </summary>
		public IContentElement TextHost
		{
			get
			{
				return paragraphText.TextHost;
			}
		}


		/// <summary>
		/// Gets the paragraph that hosts the matched text.
		/// </summary>
		public Paragraph Paragraph
		{
			get
			{
				// This is null when the host is a heading. Heading is null when the host is a
				// paragraph.
				return paragraphText.TextHost as Paragraph;
			}
		}


		/// <summary>
		/// Gets the heading that hosts the matched text.
		/// </summary>
		public Heading Heading
		{
			get
			{
				return paragraphText.TextHost as Heading;
			}
		}


		/// <summary>
		/// Gets the inline text that could (e.g. holding a hyperlink) or could not (e.g. span) host the matched text.
		/// </summary>
		public AttributedText AttributedText
		{
			get
			{
				IList<TextNodePosition> targets = FindReplaceEngine.GetSpannedPositions(paragraphText, start, length);

				// The first position that has a location decides the result. If its element is not
				// an AttributedText, null is returned without looking at later positions.
				for (int i = 0; i < targets.Count; i++)
				{
					if (targets[i].AttributedTextLocation != null)
					{
						return targets[i].AttributedTextLocation.Element as AttributedText;
					}
				}

				return null;
			}
		}


		/// <summary>
		/// Gets all inline texts that host the matched text.
		/// </summary>
		public IList<AttributedText> AttributedTexts
		{
			get
			{
				IList<AttributedText> attributedTexts = new List<AttributedText>();
				IList<TextNodePosition> targets = FindReplaceEngine.GetSpannedPositions(paragraphText, start, length);

				for (int i = 0; i < targets.Count; i++)
				{
					if (targets[i].AttributedTextLocation != null)
					{
						AttributedText attributedText = targets[i].AttributedTextLocation.Element as AttributedText;

						if (attributedText != null)
						{
							// Duplicates are found by reference, and first-seen order is kept. A
							// match covering three positions inside one span and one inside a
							// hyperlink yields two entries.
							bool exists = false;
							for (int j = 0; j < attributedTexts.Count; j++)
							{
								if (attributedTexts[j] == attributedText)
								{
									exists = true;
									break;
								}
							}

							if (!exists)
							{
								attributedTexts.Add(attributedText);
							}
						}
					}
				}

				return attributedTexts;
			}
		}


		/// <summary>
		/// Gets start position of matched text.
		/// </summary>
		public int Start
		{
			get
			{
				return start;
			}
		}


		/// <summary>
		/// Gets the length of the matched text.
		/// </summary>
		public int Length
		{
			get
			{
				return length;
			}
		}


		/// <summary>
		/// Gets the story that holds the matched text.
		/// </summary>
		public ContentStory Story
		{
			get
			{
				return paragraphText.Story;
			}
		}


		internal Document Document
		{
			get
			{
				return document;
			}
		}

		internal ParagraphText ParagraphText
		{
			get
			{
				return paragraphText;
			}
		}

		internal TextMatch Match
		{
			get
			{
				return match;
			}
		}
	}
}
