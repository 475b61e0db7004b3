using Independentsoft.Office.Odf.Schema;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Class represents a chapter entry template of the table of contents.
	/// </summary>
	public class ChapterIndexEntry : ITableOfContentsEntryTemplateContent
	{
		private string style;
		private ChapterDisplayFormat format;

		/// <summary> 
		/// Creates an empty ChapterIndexEntry.
		/// </summary>
		public ChapterIndexEntry()
		{

		}

		internal ChapterIndexEntry(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startName = "index-entry-chapter";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

			// A missing display attribute leaves the format at its default, which ToString treats
			// as None and omits.
			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string formatString = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (formatString != null && formatString.Length > 0)
			{
				format = EnumUtil.ParseChapterDisplayFormat(formatString);
			}

			while (true)
			{
				// The element carries only attributes; the loop just moves the reader to its end.
				if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == ns &
					(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary> 
		/// Create a copy of the ChapterIndexEntry.
		/// </summary>
		/// <returns>A copy of the ChapterIndexEntry.</returns>
		public ChapterIndexEntry Clone()
		{
			return new ChapterIndexEntry{format = format, style = style};
		}

		ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributeString = "";

			if (style != null)
			{
				attributeString = attributeString + " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			// None means unset, so no display attribute is written.
			if (format != ChapterDisplayFormat.None)
			{
				attributeString = attributeString + " text:display=\"" + EnumUtil.ParseChapterDisplayFormat(format) + "\"";
			}

			return "<text:index-entry-chapter" + attributeString + "/>";
		}

		/// <summary> 
		/// Gets or sets chapter style name.
		/// </summary>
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

		/// <summary> 
		/// Gets or sets chapter display format.
		/// </summary>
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
