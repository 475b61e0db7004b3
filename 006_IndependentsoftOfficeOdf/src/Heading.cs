using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents a heading.
	/// </summary>
	public class Heading : ITextContent, IIndexContent, IContentElement, ICellContent, IHeaderFooterContent
	{
		private int level;
		private bool restartNumbering;
		/// <summary>
		/// -1 means no start value. Any value below 0 leaves text:start-value out of the output.
		/// </summary>
		private int startValue = -1;
		private bool isListHeader;

		private string number;
		private string style;
		private string loextMarkerStyleName;
		private IContentElement parent;

		private IList<IParagraphContent> content = new List<IParagraphContent>();


		/// <summary>
		/// Initializes a new instance of the Heading class.
		/// </summary>
		public Heading()
		{
		}




		internal Heading(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Adds a space.
		/// </summary>
		public void AddSpace()
		{
			AddSpace(1);
		}

		/// <summary>
		/// Adds a number of spaces.
		/// </summary>
		public void AddSpace(int spaceCount)
		{
			// Counts of zero or less add nothing.
			if (spaceCount > 0)
			{
				Space space = new Space(spaceCount);
				content.Add(space);
			}
		}


		/// <summary>
		/// Adds a tab character.
		/// </summary>
		public void AddTab()
		{
			Tab tab = new Tab();
			content.Add(tab);
		}


		/// <summary>
		/// Adds a line break character.
		/// </summary>
		public void AddLineBreak()
		{
			LineBreak lineBreak = new LineBreak();
			content.Add(lineBreak);
		}


		/// <summary>
		/// Adds a text.
		/// </summary>
		/// <param name="text">Text to add</param>
		public void Add(string text)
		{
			Text t = new Text(text);
			content.Add(t);
		}

		/// <summary>
		/// Adds a text.
		/// </summary>
		/// <param name="text">Text to add</param>
		public void Add(Text text)
		{
			content.Add(text);
		}


		/// <summary>
		/// Adds an annotation.
		/// </summary>
		/// <param name="annotation">Text to add</param>
		public void Add(Annotation annotation)
		{
			content.Add(annotation);
		}

		/// <summary>
		/// Adds an attributed text.
		/// </summary>
		/// <param name="attributedText">Attributed text to add</param>
		public void Add(AttributedText attributedText)
		{
			content.Add(attributedText);
		}


		/// <summary>
		/// Adds a hyperlink.
		/// </summary>
		/// <param name="hyperlink">Hyperlink to add</param>
		public void Add(Hyperlink hyperlink)
		{
			content.Add(hyperlink);
		}


		/// <summary>
		/// Adds a field.
		/// </summary>
		/// <param name="field">Field to add</param>
		public void Add(Fields.Field field)
		{
			content.Add(field);
		}

		/// <summary>
		/// Adds a bookmark.
		/// </summary>
		/// <param name="bookmark">Bookmark to add</param>
		public void Add(Bookmark bookmark)
		{
			content.Add(bookmark);
		}


		/// <summary>
		/// Adds a bookmark start.
		/// </summary>
		/// <param name="bookmarkStart">Bookmark start to add</param>
		public void Add(BookmarkStart bookmarkStart)
		{
			content.Add(bookmarkStart);
		}


		/// <summary>
		/// Adds a bookmark end.
		/// </summary>
		/// <param name="bookmarkEnd">Bookmark end to add</param>
		public void Add(BookmarkEnd bookmarkEnd)
		{
			content.Add(bookmarkEnd);
		}



		/// <summary>
		/// Adds a change start representing track change starting.
		/// </summary>
		/// <param name="change">Change to add</param>
		public void Add(Change change)
		{
			content.Add(change);
		}

		/// <summary>
		/// Adds a change end representing track change end.
		/// </summary>
		/// <param name="changeEnd">Change end to add</param>
		public void Add(ChangeEnd changeEnd)
		{
			content.Add(changeEnd);
		}

		/// <summary>
		/// Adds a change start representing track change start.
		/// </summary>
		/// <param name="changeStart">Change start to add</param>
		public void Add(ChangeStart changeStart)
		{
			content.Add(changeStart);
		}



		/// <summary>
		/// Adds a shape.
		/// </summary>
		/// <param name="shape">Shape to add</param>
		public void Add(Drawing.Shape shape)
		{
			content.Add(shape);
		}


		/// <summary>
		/// Adds a footnote/endnote.
		/// </summary>
		/// <param name="note">Footnote/endnote to add</param>
		public void Add(Note note)
		{
			content.Add(note);
		}

		/// <summary>
		/// Adds a ruby.
		/// </summary>
		/// <param name="ruby">Ruby to add</param>
		public void Add(Ruby ruby)
		{
			content.Add(ruby);
		}

		/// <summary>
		/// Adds a point reference.
		/// </summary>
		/// <param name="pointReference">Point reference to add</param>
		public void Add(PointReference pointReference)
		{
			content.Add(pointReference);
		}

		/// <summary>
		/// Adds a range references.
		/// </summary>
		/// <param name="rangeReference">Range reference to add</param>
		public void Add(RangeReference rangeReference)
		{
			content.Add(rangeReference);
		}


		/// <summary>
		/// Adds a system content.
		/// </summary>
		/// <param name="paragraphContent">System content to add</param>
		public void Add(IParagraphContent paragraphContent)
		{
			content.Add(paragraphContent);
		}



		private void Parse(InternalXmlReader reader)
		{
			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			number = reader.XmlReader.GetAttribute("number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			loextMarkerStyleName = reader.XmlReader.GetAttribute("marker-style-name", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

			string levelAttribute = reader.XmlReader.GetAttribute("outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string numberingAttribute = reader.XmlReader.GetAttribute("restart-numbering", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string startValueAttribute = reader.XmlReader.GetAttribute("start-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string isListHeaderAttribute = reader.XmlReader.GetAttribute("is-list-header", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// A missing or empty attribute keeps the defaults: level 0, false, and start value -1.
			if (levelAttribute != null && levelAttribute.Length > 0)
			{
				level = Util.ParseInteger(levelAttribute);
			}

			if (numberingAttribute != null && numberingAttribute.Length > 0)
			{
				restartNumbering = Util.ParseBoolean(numberingAttribute);
			}

			if (startValueAttribute != null && startValueAttribute.Length > 0)
			{
				startValue = Util.ParseInteger(startValueAttribute);
			}

			if (isListHeaderAttribute != null && isListHeaderAttribute.Length > 0)
			{
				isListHeader = Util.ParseBoolean(isListHeaderAttribute);
			}

			// Heading content goes through the shared paragraph parser, with text:h as the closing
			// element.
			content = Paragraph.Parse(reader, "h", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// This must run after the content is parsed. A text:number child overrides the number
			// attribute read above, and it is removed from content so that ToString does not write
			// it twice.
			ExtractNumber();
		}

		/// <summary>
		/// Only the first verbatim text:number child is taken out. Any later ones stay in content.
		/// </summary>
		private void ExtractNumber()
		{
			for (int i = 0; i < content.Count; i++)
			{
				VerbatimParagraphContent verbatimParagraphContent = content[i] as VerbatimParagraphContent;

				if (verbatimParagraphContent != null)
				{
					string xml = verbatimParagraphContent.Xml;

					if (xml != null)
					{
						if (xml.StartsWith("<text:number"))
						{
							// For "<text:number>2.1</text:number>", '>' is at 12 and the closing
							// tag starts at 16, so Substring(13, 3) gives "2.1". A self-closing
							// "<text:number/>" has no closing tag, so the number becomes "".
							int start = xml.IndexOf('>');
							int end = xml.LastIndexOf("</text:number>", StringComparison.Ordinal);

							if (start > -1 && end > start)
							{
								number = Util.DecodeEscapeCharacters(xml.Substring(start + 1, end - start - 1));
							}
							else
							{
								number = "";
							}

							// The method returns right after RemoveAt, so the shifted indexes are
							// never used.
							content.RemoveAt(i);
							return;
						}
					}
				}
			}
		}


		/// <summary>
		/// Gets list of elements of the object content.
		/// </summary>
		/// <returns></returns>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> content = new List<IContentElement>();

			foreach (IContentElement child in this.content)
			{
				// Listing the content also sets each direct child's parent to this heading. Each
				// child's descendants follow it in depth-first order.
				child.SetParent(this);
				content.Add(child);

				IList<IContentElement> list = child.GetContentElements();

				foreach (IContentElement element in list)
				{
					content.Add(element);
				}
			}

			return content;
		}


		/// <summary>
		/// Gets the object that represents the parent of this object.
		/// </summary>
		/// <returns></returns>
		public IContentElement GetParent()
		{
			return parent;
		}


		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}



		/// <summary>
		/// Creates a new copy of this object.
		/// </summary>
		/// <returns></returns>
		public Heading Clone()
		{
			// Content items are cloned one by one. The parent link is not copied.
			Heading heading = new Heading();

			foreach (IParagraphContent paragraphContent in content)
			{
				heading.content.Add(paragraphContent.Clone());
			}

			heading.isListHeader = isListHeader;
			heading.level = level;
			heading.number = number;
			heading.restartNumbering = restartNumbering;
			heading.startValue = startValue;
			heading.style = style;
			heading.loextMarkerStyleName = loextMarkerStyleName;

			return heading;
		}


		ITextContent ITextContent.Clone()
		{
			return Clone();
		}

		ICellContent ICellContent.Clone()
		{
			return Clone();
		}

		IHeaderFooterContent IHeaderFooterContent.Clone()
		{
			return Clone();
		}

		IIndexContent IIndexContent.Clone()
		{
			return Clone();
		}


		/// <summary>
		/// Converts the object to string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string attributes = "";

			if (style != null)
			{
				attributes += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (loextMarkerStyleName != null)
			{
				attributes += " loext:marker-style-name=\"" + Util.EncodeEscapeCharacters(loextMarkerStyleName) + "\"";
			}

			// text:outline-level is always written, and a level of 0 or less is written as 1. For
			// example, a new Heading outputs text:outline-level="1" while Level still reads 0.
			attributes += " text:outline-level=\"" + (level > 0 ? level.ToString() : "1") + "\"";

			if (restartNumbering)
			{
				attributes += " text:restart-numbering=\"true\"";
			}

			if (startValue > -1)
			{
				attributes += " text:start-value=\"" + startValue.ToString() + "\"";
			}

			if (isListHeader)
			{
				attributes += " text:is-list-header=\"true\"";
			}


			string xml = "<text:h" + attributes + ">";

			// The number is written before the content. This matches where ExtractNumber took it
			// from. An empty string still writes an empty text:number element.
			if (number != null)
			{
				xml += "<text:number>" + Util.EncodeEscapeCharacters(number) + "</text:number>";
			}


			for (int i = 0; i < this.content.Count; i++)
			{
				xml += content[i].ToString();
			}

			xml += "</text:h>";

			return xml;
		}


		/// <summary>
		/// Gets header content.
		/// </summary>
		public IList<IParagraphContent> Content
		{
			get { return content; }
		}


		/// <summary>
		/// Represents heading level.
		/// Values between 1-6.
		/// </summary>
		public int Level
		{
			// Nothing enforces the 1-6 range. Values of 0 or less serialize as 1, and values above
			// 6 are written unchanged.
			get { return level; }
			set { level = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether restarts numbering.
		/// </summary>
		public bool RestartNumbering
		{
			get { return restartNumbering; }
			set { restartNumbering = value; }
		}


		/// <summary>
		/// Gets or sets start value for numbering.
		/// </summary>
		public int StartValue
		{
			get { return startValue; }
			set { startValue = value; }
		}


		/// <summary>
		/// Gets or sets a value indicating whether list header represented by this header.
		/// </summary>
		public bool IsListHeader
		{
			get { return isListHeader; }
			set { isListHeader = value; }
		}


		/// <summary>
		/// Gets or sets paragraph style.
		/// </summary>
		public string Style
		{
			get { return style; }
			set { style = value; }
		}



		/// <summary>
		/// Gets or sets the word used for number.
		/// Verbatim.
		/// </summary>
		public string Number
		{
			// Null leaves out the text:number element entirely.
			get { return number; }
			set { number = value; }
		}
	}
}
