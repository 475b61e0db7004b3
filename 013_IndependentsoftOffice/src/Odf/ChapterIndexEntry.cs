/*
 * Represents the text:chapter entry inside a table-of-contents entry template, with an optional
 * style name and a chapter display format. Parse reads both attributes, converting the display
 * value through Util. ToString writes them back only when they are set. Clone copies both values
 * into a new entry.
 */
namespace Independentsoft.Office.Odf
{
	public class ChapterIndexEntry : ITableOfContentsEntryTemplateContent
	{
		private string style;
        /// <summary>
        /// None means no display format was given; ToString uses it to decide whether text:display
        /// is written.
        /// </summary>
        private ChapterDisplayFormat format = ChapterDisplayFormat.None;

		public ChapterIndexEntry()
		{
		}

		internal ChapterIndexEntry(XmlInteractor reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Both attributes are read before the loop advances the reader. A missing or empty
		/// text:display leaves format at None instead of passing an empty string to
		/// Util.ParseChapterDisplayFormat.
		/// </summary>
		private void Parse(XmlInteractor reader)
		{
			style = reader.Reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string value = reader.Reader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (value != null && value.Length > 0)
            {
                format = Util.ParseChapterDisplayFormat(value);
            }

            // Stops at the closing text:chapter tag, or immediately when the element is
            // self-closing.
            while (true)
            {
                if (reader.Reader.LocalName == "chapter" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.Reader.IsEmptyElement)
                {
                    break;
                }

                reader.Reader.Read();
            }
		}

        /// <summary>
        /// Copies the style string and the enum value; nothing else is held, so the copy is
        /// complete.
        /// </summary>
        public ChapterIndexEntry Clone()
        {
            ChapterIndexEntry chapterIndexEntry = new ChapterIndexEntry();
            chapterIndexEntry.format = format;
            chapterIndexEntry.style = style;
            return chapterIndexEntry;
        }

        ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// A null style and a None format give "&lt;text:chapter/&gt;". A style is escaped with
        /// Util.GetQuotedXmlAttribute, and the format is turned back into its attribute text with
        /// Util.FormatChapterDisplayFormat.
        /// </summary>
        public override string ToString()
		{
            string text = "";

            if (style != null)
			{
                text += " text:style-name=\"" + Util.GetQuotedXmlAttribute(style) + "\"";
			}

            if (format != ChapterDisplayFormat.None)
            {
                text += " text:display=\"" + Util.FormatChapterDisplayFormat(format) + "\"";
            }

			return "<text:chapter"+text+"/>";
		}

        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public ChapterDisplayFormat Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }
	}
}
