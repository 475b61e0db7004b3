/*
 * Holds the WordDocument members that copy images between documents, resolve relationship target
 * paths, map file extensions to content types and read the main document part, plus the public
 * helpers that list fields, sections, tables, paragraphs, runs, texts and pictures and replace
 * text. ExtractPicturesFromDocument finds image relationship ids in a field's XML. For each id it
 * copies the relationship, and where needed the file bytes and a default content type, from the
 * source document into the target, using GetFullTargetName and GetContentType. Each list getter
 * filters the flat sequence from GetContentElements by type. Each Replace overload wraps its
 * arguments into lists and hands them to InternalReplace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Independentsoft.Office.Word
{
	public partial class WordDocument : OfficeDocument
	{
		/// <summary>
		/// Copies into newDocument the image relationships referenced by a field's XML text, along
		/// with their file bytes and a content type when needed. Returns without change when the
		/// source document or the field value is null; newDocument itself is used without a null
		/// check.
		/// </summary>
		private void ExtractPicturesFromDocument(WordDocument document, WordDocument newDocument, string documentName, string fieldValue)
		{
			if (document == null)
			{
				return;
			}

			if (fieldValue == null)
			{
				return;
			}

			// A set, so that an id referenced by several matches is processed only once.
			HashSet<string> imageNames = new HashSet<string>();

			// Each match spans a w:object or w:pict element containing a v:imagedata tag; group 1
			// captures that tag's r:id value.
			foreach (Match match in Regex.Matches(fieldValue, "<w:(?:object|pict)>.*<[ ]{0,1}v:imagedata.*[ ]{0,1}r:id=\"([^\"]*)\"[^>]*>.*(?:</w:object>|</w:pict>)"))
			{
				imageNames.Add(match.Groups[1].Value);
			}

			foreach (string imageName in imageNames)
			{
				// The relationship indexer is treated as returning null for an unknown id, so ids
				// already present in the target are skipped and the source is only consulted for
				// new ones.
				if (newDocument.customRelationships.Items[imageName] == null)
				{
					RelationshipItem relationship = document.customRelationships.Items[imageName];

					if (relationship != null)
					{
						// A relationship of the standard image type is copied as is, without
						// copying any file content or adding a content type.
						if (relationship.Type != null && relationship.Type == "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image")
						{
							newDocument.customRelationships.Items.Add(relationship);
						}
						else if (relationship.Target != null)
						{
							// Other relationships are resolved against the referring part's
							// folder, e.g. documentName "word" and target "media/image1.png" give
							// "word/media/image1.png".
							string imageTargetFullName = GetFullTargetName(documentName, relationship.Target);
							byte[] content = inputFileTable[imageTargetFullName];

							// Falls back to the raw target as a key when the resolved path is not
							// in the input file table.
							if (content == null)
							{
								content = inputFileTable[relationship.Target];
							}

							// The relationship is added only when bytes were found, so the target
							// never gets a relationship without its file.
							if (content != null)
							{
								newDocument.customRelationships.Items.Add(relationship);

								newDocument.customFileTable.Add(imageTargetFullName, content);

								// Takes the text after the last dot and lower-cases it, e.g.
								// "word/media/Pic.PNG" gives "png", which GetContentType maps to
								// "image/x-png".
								int i = imageTargetFullName.LastIndexOf('.');

								if (i > -1)
								{
									string extension = imageTargetFullName.Substring(i + 1).ToLower();

									// A Default entry is added only if neither a default for this
									// extension nor an override for "/" plus the part path exists;
									// unknown extensions get "application/octet-stream".
									if (!newDocument.contentTypeTable.DefaultContentTypes.ContainsKey(extension))
									{
										if (!newDocument.contentTypeTable.OverrideContentTypes.ContainsKey("/" + imageTargetFullName))
										{
											string contentType = GetContentType(extension);

											if (contentType == null)
											{
												contentType = "application/octet-stream";
											}

											newDocument.contentTypeTable.DefaultContentTypes.Add(extension, contentType);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Joins the referring path and the target with "/", then normalises the segments: "." and
		/// empty segments are dropped, and ".." removes the previous segment if there is one. E.g.
		/// "word" with "../media/a.png" gives [word, .., media, a.png], then "media/a.png". Returns
		/// null for a null target, and the bare target when the referring path is null or empty.
		/// </summary>
		private string GetFullTargetName(string referingDocument, string target)
		{
			if (target == null)
			{
				return null;
			}

			string relationshipPath = target;

			if (!String.IsNullOrEmpty(referingDocument))
			{
				relationshipPath = referingDocument + "/" + target;
			}

			string[] sourceDirectoryPath = relationshipPath.Split('/');

			List<string> list = new List<string>();

			foreach (string item in sourceDirectoryPath)
			{
				if (item == "..")
				{
					if (list.Count > 0)
					{
						list.RemoveAt(list.Count - 1);
					}
				}
				else if (item != "." && item.Length > 0)
				{
					list.Add(item);
				}
			}

			return string.Join("/", list.ToArray());
		}

		/// <summary>
		/// Picks a branch by the first character, then compares the whole extension exactly, so
		/// matching is case-sensitive and the caller lower-cases first. Returns null for null,
		/// empty or unlisted extensions.
		/// </summary>
		private string GetContentType(String extension)
		{
			if (String.IsNullOrEmpty(extension))
			{
				return null;
			}

			switch (extension[0])
			{
				case 'p':
					if (extension == ("png"))
					{
						return "image/x-png";
					}
					break;
				case 'j':
					if (extension == ("jpeg"))
					{
						return "image/jpeg";
					}
					break;
				case 'g':
					if (extension == ("gif"))
					{
						return "image/gif";
					}
					break;
				case 'b':
					if (extension == ("bmp"))
					{
						return "image/bmp";
					}
					if (extension == ("headers"))
					{
						return "application/octet-stream";
					}
					break;
				case 't':
					if (extension == ("tif"))
					{
						return "image/tiff";
					}
					break;
				case 'w':
					if (extension == ("wmf"))
					{
						return "image/x-wmf";
					}
					if (extension == ("wav"))
					{
						return "audio/wav";
					}
					break;
				case 'e':
					if (extension == ("emz"))
					{
						return "binary";
					}
					break;
				case 's':
					if (extension == ("svg"))
					{
						return "image/svg";
					}
					break;
				case 'i':
					if (extension == ("ico"))
					{
						return "image/vnd.microsoft.icon";
					}
					break;
				case 'x':
					if (extension == ("xml"))
					{
						return "application/xml";
					}
					break;
			}

			return null;
		}

		/// <summary>
		/// Parses the main document part. It reads the root element's markup-compatibility
		/// Ignorable attribute into fileName, then builds the body and background objects from the
		/// matching w: elements.
		/// </summary>
		private void ParseDocument(byte[] content)
		{
			using (MemoryStream stream = new MemoryStream(content))
			{
				InternalXmlReader reader = new InternalXmlReader(stream, customRelationships);

				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == ("document") && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					fileName = reader.XmlReader.GetAttribute("Ignorable", "http://schemas.openxmlformats.org/markup-compatibility/2006");
				}

				// Scans every node; when the reader meets w:body or w:background, it constructs
				// the object from the reader, and a later element of the same name replaces the
				// earlier one.
				while (reader.XmlReader.Read())
				{
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == ("body") && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						body = new Body(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == ("background") && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						background = new Background(reader);
					}
				}
			}
		}

		/// <summary>
		/// Like the other list getters below, it walks the full GetContentElements sequence and
		/// keeps the items of one type, in their original order. A new list is built on every call.
		/// </summary>
		public IList<Fields.Field> GetFields()
		{
			IList<IContentElement> contentElements = GetContentElements();

			IList<Fields.Field> list = new List<Fields.Field>();

			foreach (IContentElement contentElement in contentElements)
			{
				Fields.Field field = contentElement as Fields.Field;

				if (field != null)
				{
					list.Add((Fields.Field)contentElement);
				}
			}

			return list;
		}

		public IList<Sections.Section> GetSections()
		{
			IList<IContentElement> contentElements = GetContentElements();

			IList<Sections.Section> list = new List<Sections.Section>();

			// The body-level section comes first, followed by sections attached to paragraphs in
			// content order.
			if (this.Body != null && this.Body.Section != null)
			{
				list.Add(this.Body.Section);
			}

			foreach (IContentElement contentElement in contentElements)
			{
				Paragraph item = contentElement as Paragraph;

				if (item != null)
				{
					Paragraph p = (Paragraph)contentElement;

					if (p.Section != null)
					{
						list.Add(p.Section);
					}
				}
			}

			return list;
		}

		public IList<Tables.Table> GetTables()
		{
			IList<IContentElement> contentElements = GetContentElements();

			IList<Tables.Table> list = new List<Tables.Table>();

			foreach (IContentElement contentElement in contentElements)
			{
				Tables.Table table = contentElement as Tables.Table;

				if (table != null)
				{
					list.Add((Tables.Table)contentElement);
				}
			}

			return list;
		}

		public IList<Paragraph> GetParagraphs()
		{
			IList<IContentElement> contentElements = GetContentElements();

			IList<Paragraph> list = new List<Paragraph>();

			foreach (IContentElement contentElement in contentElements)
			{
				Paragraph paragraph = contentElement as Paragraph;

				if (paragraph != null)
				{
					list.Add((Paragraph)contentElement);
				}
			}

			return list;
		}

		public IList<Run> GetRuns()
		{
			IList<IContentElement> contentElements = GetContentElements();

			IList<Run> list = new List<Run>();

			foreach (IContentElement contentElement in contentElements)
			{
				Run run = contentElement as Run;

				if (run != null)
				{
					list.Add((Run)contentElement);
				}
			}

			return list;
		}

		public IList<Text> GetTexts()
		{
			IList<IContentElement> contentElements = GetContentElements();

			IList<Text> list = new List<Text>();

			foreach (IContentElement contentElement in contentElements)
			{
				Text text = contentElement as Text;

				if (text != null)
				{
					list.Add((Text)contentElement);
				}
			}

			return list;
		}

		public IList<IPicture> GetPictures()
		{
			IList<IContentElement> contentElements = GetContentElements();

			IList<IPicture> list = new List<IPicture>();

			foreach (IContentElement contentElement in contentElements)
			{
				IPicture iPicture = contentElement as IPicture;

				if (iPicture != null)
				{
					list.Add((IPicture)contentElement);
				}
			}

			return list;
		}

		/// <summary>
		/// Skips the call when both strings are equal, otherwise replaces in ReplaceIn.All.
		/// </summary>
		public void Replace(string oldText, string newText)
		{
			if (oldText != newText)
			{
				Replace(oldText, newText, ReplaceIn.All);
			}
		}

		/// <summary>
		/// Wraps the single pair into one-element lists; no work is done when old and new text are
		/// equal.
		/// </summary>
		public void Replace(string oldText, string newText, ReplaceIn replaceIn)
		{
			if (oldText != newText)
			{
				IList<string> oldList = new List<string>();
				oldList.Add(oldText);

				IList<string> newList = new List<string>();
				newList.Add(newText);

				Replace(oldList, newList, replaceIn);
			}
		}

		/// <summary>
		/// The list overloads pass their lists straight on without the equality check; pairs are
		/// matched by index inside InternalReplace.
		/// </summary>
		public void Replace(IList<string> oldText, IList<string> newText)
		{
			Replace(oldText, newText, ReplaceIn.All);
		}

		public void Replace(IList<string> oldText, IList<string> newText, ReplaceIn replaceIn)
		{
			InternalReplace(oldText, newText, replaceIn);
		}
	}
}
