/*
 * Turns paragraph-level content of a text document into ODF XML markup strings. The
 * IParagraphContent overload of Export branches on the runtime type of each item. It recurses into
 * spans, hyperlinks, annotations and ruby base text, and hands shapes to the Shape overload, which
 * in turn exports text-box content. Footnote and endnote counters and lists on the instance change
 * as notes are met, so the order of export calls decides default note numbers. With a base folder,
 * images are written to disk inside it and linked by relative path; without one they are embedded
 * as Base64.
 */
using System;
using System.Text;
using System.IO;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf
{
	public partial class TextDocument : Document
	{
		/// <summary>
		/// Builds the markup for one item and returns it as a string. Each branch appends to a
		/// fresh builder. An item of a type no branch matches, such as a SoftPageBreak, yields an
		/// empty string.
		/// </summary>
		private string Export(IParagraphContent item , string baseUri)
		{
			StringBuilder builder = new StringBuilder();

			if(item is Text)
			{
				Text text = (Text)item;
				// Plain text is only escaped, with no wrapping element, so it merges into the
				// surrounding paragraph text.
				builder.Append(EncodeString(text.Value));
			}
			else if(item is AttributedText)
			{
				AttributedText attributedText = (AttributedText)item;

				string styleName = GetStyleName(attributedText.Style);
				// The span wraps every child, and each child is exported by recursion, so nested
				// styled runs become nested text:span elements.
				builder.Append("<text:span text:style-name=\"" + styleName + "\">");

				foreach(IParagraphContent inner in attributedText.Content)
				{
					builder.Append(Export(inner , baseUri));
				}

				builder.Append("</text:span>");
			}
			else if(item is Hyperlink)
			{
				Hyperlink hyperlink = (Hyperlink)item;
				
				string location = hyperlink.Location;

				if(location == null)
				{
					// A missing location still produces an href attribute, with an empty value.
					location = "";
				}

				builder.Append("<text:a xlink:type=\"simple\" xlink:href=\"" + EncodeString(location) + "\"");

				// The target frame and style name are optional attributes, written only when they
				// are non-empty.
				if(!string.IsNullOrEmpty(hyperlink.TargetFrame))
				{
					builder.Append(" officeooo:target-frame=\"" + EncodeString(hyperlink.TargetFrame) + "\"");
				}

				string styleName = GetStyleName(hyperlink.Style);

				if(!string.IsNullOrEmpty(styleName))
				{
					builder.Append(" text:style-name=\"" + EncodeString(styleName) + "\"");
				}

				builder.Append(">");

				foreach(IParagraphContent inner in hyperlink.Content)
				{
					builder.Append(Export(inner , baseUri));
				}

				builder.Append("</text:a>");
			}
			else if(item is Note)
			{
				Note note = (Note)item;

				if(note.NoteClass == NoteClass.Footnote)
				{
					// The counter is incremented before it is used, so the note's default id and
					// citation use the new value. For example, if the counter was 2, the note gets
					// id "ftn3" and citation "3". The note is also kept in the list for later use.
					qjw++;
					qjy.Add(note);

					// An explicit ID or Citation on the note overrides the counter-based default,
					// but the counter still advances.
					string id = string.IsNullOrEmpty(note.ID) ? "ftn" + qjw.ToString() : note.ID;
					string citation = string.IsNullOrEmpty(note.Citation) ? qjw.ToString() : note.Citation;

					builder.Append("<text:note text:id=\"" + EncodeString(id) + "\" text:note-class=\"footnote\" xml:id=\"" + EncodeString(id) + "\">");
					builder.Append(EncodeString(citation));
					builder.Append("</text:note>");
				}
				else if(note.NoteClass == NoteClass.Endnote)
				{
					// Endnotes keep their own counter and list, apart from footnotes, and their
					// default ids use the "edn" prefix.
					qjx++;
					qjz.Add(note);

					string id = string.IsNullOrEmpty(note.ID) ? "edn" + qjx.ToString() : note.ID;
					string citation = string.IsNullOrEmpty(note.Citation) ? qjx.ToString() : note.Citation;

					builder.Append("<text:note text:id=\"" + EncodeString(id) + "\" text:note-class=\"endnote\" xml:id=\"" + EncodeString(id) + "\">");
					builder.Append(EncodeString(citation));
					builder.Append("</text:note>");
				}
			}
			else if(item is Annotation)
			{
				Annotation annotation = (Annotation)item;

				builder.Append("<office:annotation>");

				if(!string.IsNullOrEmpty(annotation.Creator))
				{
					builder.Append("<dc:creator>" + EncodeString(annotation.Creator) + "</dc:creator>");
				}

				// DateTime.MinValue is treated as "no date". A set date is written in the sortable
				// "s" format, which has no time zone part.
				if(annotation.CreationDate != DateTime.MinValue)
				{
					builder.Append("<dc:date>" + EncodeString(annotation.CreationDate.ToString("s")) + "</dc:date>");
				}

				if(annotation.Content != null)
				{
					foreach(ITextContent text in annotation.Content)
					{
						// Paragraphs inside an annotation are written inline as text:p elements,
						// with their runs exported by recursion. Other non-null entries go to the
						// Export overload that takes ITextContent.
						if(text is Paragraph)
						{
							Paragraph paragraph = (Paragraph)text;
							builder.Append("<text:p>");
							
							foreach(IParagraphContent content in paragraph.Content)
							{
								builder.Append(Export(content , baseUri));
							}
							
							builder.Append("</text:p>");
						}
						else if(text != null)
						{
							builder.Append(Export(text , baseUri));
						}
					}
				}

				builder.Append("</office:annotation>");
			}
			else if(item is Bookmark)
			{
				Bookmark bookmark = (Bookmark)item;

				// A bookmark without a name produces no markup at all, so no element is left with
				// an empty name.
				if(string.IsNullOrEmpty(bookmark.Name))
				{
					return builder.ToString();
				}

				builder.Append("<text:bookmark text:name=\"" + EncodeString(bookmark.Name) + "\" />");
			}
			else if(item is BookmarkStart)
			{
				BookmarkStart bookmarkStart = (BookmarkStart)item;

				if(string.IsNullOrEmpty(bookmarkStart.Name))
				{
					return builder.ToString();
				}

				builder.Append("<text:bookmark-start text:name=\"" + EncodeString(bookmarkStart.Name) + "\" />");
			}
			else if(item is Ruby)
			{
				Ruby ruby = (Ruby)item;

				builder.Append("<text:ruby>");

				if(ruby.Content != null)
				{
					foreach(IParagraphContent content in ruby.Content)
					{
						builder.Append(Export(content , baseUri));
					}
				}

				if(ruby.RubyText != null)
				{
					if(!string.IsNullOrEmpty(ruby.RubyText.Text))
					{
						builder.Append("<text:ruby-text>" + EncodeString(ruby.RubyText.Text) + "</text:ruby-text>");
					}
				}

				builder.Append("</text:ruby>");
			}
			else if(item is PageNumber)
			{
				PageNumber pageNumber = (PageNumber)item;
				string formula = string.IsNullOrEmpty(pageNumber.Value) ? "ooow:page*2-1" : pageNumber.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(formula) + "\" />");
			}
			else if(item is PageCount)
			{
				PageCount pageCount = (PageCount)item;
				string formula = string.IsNullOrEmpty(pageCount.Value) ? "ooow:page*2-1" : pageCount.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(formula) + "\" />");
			}
			else if(item is Date)
			{
				Date dateTime = (Date)item;
				string value = string.IsNullOrEmpty(dateTime.Value) ? "" : dateTime.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(value) + "\" />");
			}
			else if(item is Time)
			{
				Time time = (Time)item;
				string value = string.IsNullOrEmpty(time.Value) ? "" : time.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(value) + "\" />");
			}
			else if(item is FileName)
			{
				FileName fileName = (FileName)item;
				string value = string.IsNullOrEmpty(fileName.Value) ? "" : fileName.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(value) + "\" />");
			}
			else if(item is Title)
			{
				Title title = (Title)item;
				string value = string.IsNullOrEmpty(title.Value) ? "" : title.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(value) + "\" />");
			}
			else if(item is Subject)
			{
				Subject subject = (Subject)item;
				string value = string.IsNullOrEmpty(subject.Value) ? "" : subject.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(value) + "\" />");
			}
			else if(item is Keywords)
			{
				Keywords keywords = (Keywords)item;
				string value = string.IsNullOrEmpty(keywords.Value) ? "" : keywords.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(value) + "\" />");
			}
			else if(item is Description)
			{
				Description description = (Description)item;
				string value = string.IsNullOrEmpty(description.Value) ? "" : description.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(value) + "\" />");
			}
			else if(item is InitialCreator)
			{
				InitialCreator initialCreator = (InitialCreator)item;
				string value = string.IsNullOrEmpty(initialCreator.Value) ? "" : initialCreator.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(value) + "\" />");
			}
			else if(item is Chapter)
			{
				Chapter chapter = (Chapter)item;
				string value = string.IsNullOrEmpty(chapter.Value) ? "" : chapter.Value;
				builder.Append("<text:page-number text:select-page=\"" + EncodeString(value) + "\" />");
			}
			else if(item is Field)
			{
				// This branch is reached only by a Field that no earlier, more specific branch
				// matched. Its ToString text supplies the attribute value, and an empty result is
				// dropped.
				string fieldString = item.ToString();

				if(string.IsNullOrEmpty(fieldString))
				{
					return builder.ToString();
				}

				builder.Append("<text:page-number text:select-page=\"" + EncodeString(fieldString) + "\" />");
			}
			else if(item is LineBreak)
			{
				builder.Append("<text:line-break />");
			}
			else if(item is Tab)
			{
				builder.Append("<text:tab />");
			}
			else if(item is Space)
			{
				Space space = (Space)item;
				// Zero or a negative count still emits one space element. A count of 3 emits three
				// text:s elements in a row.
				int count = space.Count > 0 ? space.Count : 1;

				for(int i = 0; i < count; ++i)
				{
					builder.Append("<text:s />");
				}
			}
			else if(item is SoftPageBreak)
			{
				// the page break does nothing
			}
			else if(item is Shape)
			{
				Shape shape = item as Shape;               
                
				if(shape == null)
				{
					return builder.ToString();
				}

				builder.Append(Export(shape , baseUri));
			}
			
			return builder.ToString();
		}

		/// <summary>
		/// Only Frame shapes produce markup; any other shape returns an empty string. Each image or
		/// text box in the frame is appended in content order.
		/// </summary>
		private string Export(Shape shape , string baseUri)
		{
			StringBuilder builder = new StringBuilder();

			Frame frame = shape as Frame;

			if(frame == null)
			{
				return builder.ToString();
			}

			foreach(FrameContentElement element in frame.Content)
			{
				if(element is Image)
				{
					Image image = (Image)element;
					
					byte[] imageBuffer = image.GetBuffer();

					// An image with no bytes is skipped entirely, so it gets no element and no
					// file.
					if(imageBuffer == null || imageBuffer.Length == 0)
					{
						continue;
					}

					string imageName = image.FileName;
					string pictureName = GetFileNameWithoutExtension(imageName);

					if(baseUri != null)
					{
						if(!Directory.Exists(baseUri))
						{
							Directory.CreateDirectory(baseUri);
						}

						// The image's own file name is joined to the folder. The containment check
						// then skips any name that would resolve outside the folder, so no file is
						// written there.
						string imagePath = Path.Combine(baseUri , imageName);

						if(!IsInsideFolder(baseUri , imagePath))
						{
							continue;
						}

						image.Save(imagePath, true);

						// The link uses only the last segment of the folder path. For example, the
						// folder "C:\out\pics" and the image "a.png" give the href "pics/a.png".
						string href = Path.GetFileName(baseUri) + "/" + imageName;
						builder.Append("<draw:image xlink:href=\"" + EncodeString(href) + "\" xlink:type=\"simple\">");
					}
					else
					{
						string base64String = Convert.ToBase64String(imageBuffer);
						builder.Append("<draw:image draw:name=\"" + EncodeString(pictureName) + "\"><office:binary-data>" + base64String + "</office:binary-data>");
					}

					if(frame.Width != null)
					{
						builder.Append("<svg:width>" + frame.Width.ToString() + "</svg:width>");
					}

					if(frame.Height != null)
					{
						builder.Append("<svg:height>" + frame.Height.ToString() + "</svg:height>");
					}
						
					builder.Append("</draw:image>"); 
				}
				else if(element is TextBox)
				{
					TextBox textBox = (TextBox)element;

					builder.Append("<draw:text-box>");
					
					// Null entries in a text box are skipped, and the rest are exported as text
					// content.
					foreach(ITextContent textContent in textBox.Content)
					{
						if(textContent != null)
						{
							builder.Append(Export(textContent , baseUri));
						}
					}
					
					builder.Append("</draw:text-box>");
				}
			}

			return builder.ToString();
		}

		private string Export(List list , string baseUri)
		{
			// Passes 1 as the third argument of the three-parameter overload.
			return Export(list , baseUri , 1);
		}

		/// <summary>
		/// Both paths are resolved to absolute form, so segments like ".." are collapsed before the
		/// prefix test.
		/// </summary>
		private static bool IsInsideFolder(string folder , string path)
		{
			string fullFolder = Path.GetFullPath(folder);

			// A trailing separator is added so the folder "C:\img" does not match
			// "C:\images\a.png" as a prefix.
			if(!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) && !fullFolder.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
			{
				fullFolder += Path.DirectorySeparatorChar;
			}

			string fullPath = Path.GetFullPath(path);

			// The comparison is ordinal and so case-sensitive. A path that differs from the folder
			// only in letter case is reported as outside it.
			return fullPath.StartsWith(fullFolder , StringComparison.Ordinal);
		}
	}
}
