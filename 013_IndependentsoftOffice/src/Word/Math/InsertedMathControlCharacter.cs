/*
 * Represents an m:ins change mark on a math control character, carrying author, revision id and
 * date. Parsing reads the three attributes from the start tag and then skips ahead to the end of
 * the ins element. ToString writes them back as attributes of a self-closing m:ins tag.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	public class InsertedMathControlCharacter : RunPropertiesChange
	{
		public InsertedMathControlCharacter()
		{
		}

		internal InsertedMathControlCharacter(InternalXmlReader reader)
		{
			ParseElement(reader);
		}

		private void ParseElement(InternalXmlReader reader)
		{
			string id = reader.XmlReader.GetAttribute("id", Namespace.M);
			string author = reader.XmlReader.GetAttribute("author", Namespace.M);
			string date = reader.XmlReader.GetAttribute("date", Namespace.M);

			if (date != null && date.Length > 0)
			{
				// Uses the invariant culture, so the stored text parses the same way on any
				// machine.
				Date = DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture);
			}

			if (id != null && id.Length > 0)
			{
				ID = Int32.Parse(id);
			}

			Author = author;

			// Child content is not read; the reader only advances until the ins element closes or
			// proves to be self-closing.
			while (true)
			{
				if (reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public InsertedMathControlCharacter Clone()
		{
			return new InsertedMathControlCharacter()
			{
				Author = this.Author,
				Date = this.Date,
				ID = this.ID
			};
		}

		public override string ToString()
		{
			string tmp = "";

			if (Author != null)
			{
				tmp += " m:author=\"" + System.Security.SecurityElement.Escape(Author) + "\"";
			}

			// Any ID of -1 or below is left out, while 0 is written.
			if (ID > -1)
			{
				tmp += " m:id=\"" + ID + "\"";
			}

			if (Date.CompareTo(System.DateTime.MinValue) != 0)
			{
				// Format "s" gives the sortable yyyy-MM-ddTHH:mm:ss pattern; DateTime.MinValue
				// marks an unset date and is skipped.
				tmp += " m:date=\"" + Date.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

			return "<m:ins" + tmp + "/>";
		}
	}
}
