/*
 * Models the start marker of a comment's range and mirrors CommentRangeEnd. It reads w:id and
 * w:displacedByCustomXml from the reader, copies both in Clone, and writes them back as a
 * self-closing w:commentRangeStart element in ToString.
 */
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	public class CommentRangeStart : MarkupRange
	{
		public CommentRangeStart()
		{

		}

		public CommentRangeStart(long id)
		{

			ID = id;
		}

		internal CommentRangeStart(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "commentRangeStart";

			string displaced = reader.XmlReader.GetAttribute("displacedByCustomXml", Namespace.W);
			string id = reader.XmlReader.GetAttribute("id", Namespace.W);

			// An absent or empty attribute leaves the property unchanged rather than resetting it.
			if (displaced != null && displaced.Length > 0)
			{
				this.DisplacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(displaced);
			}

			if (id != null && id.Length > 0)
			{
				ID = long.Parse(id);
			}

			// Because Read leaves the start tag, the attributes must be captured before this loop.
			// The loop stops on the w:commentRangeStart end tag, or at once when the element is
			// self-closing.
			while (true)
			{
				if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public CommentRangeStart Clone()
		{
			CommentRangeStart copy = new CommentRangeStart();
			copy.DisplacedByCustomXml = this.DisplacedByCustomXml;
			copy.ID = this.ID;

			return copy;
		}

		internal override MarkupRange CreateClone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string str = "";

			// Each optional attribute is prefixed with a space. ID 7 with a displacement set gives
			// <w:commentRangeStart w:id="7" w:displacedByCustomXml="…"/>.
			if (ID > -1)
			{
				str = str + " " + "w:id=\"" + ID.ToString() + "\"";
			}

			if (DisplacedByCustomXml != Word.DisplacedByCustomXml.None)
			{
				str = str + " " + "w:displacedByCustomXml=\"" + EnumHelper.GetString(DisplacedByCustomXml) + "\"";
			}
		
			return "<w:commentRangeStart" + str + "/>";
		}
	}
}
