/*
 * Models the end marker of a comment's range in a WordprocessingML document. Parse reads the w:id
 * and w:displacedByCustomXml attributes from the reader, Clone copies both values, and ToString
 * writes them back as a self-closing w:commentRangeEnd element.
 */
using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	public class CommentRangeEnd : MarkupRange
	{
		public CommentRangeEnd()
		{

		}

		public CommentRangeEnd(long id)
		{

			ID = id;
		}

		internal CommentRangeEnd(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "commentRangeEnd";

			string displaced = reader.XmlReader.GetAttribute("displacedByCustomXml", Namespace.W);
			string id = reader.XmlReader.GetAttribute("id", Namespace.W);

			if (displaced != null && displaced.Length > 0)
			{
				this.DisplacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(displaced);
			}

			// A non-empty id that is not an integer makes long.Parse throw, so the internal
			// constructor fails.
			if (id != null && id.Length > 0)
			{
				ID = long.Parse(id);
			}

			// The attributes are read first because Read moves the reader off the start tag. The
			// loop then advances until the reader is on this element's end tag, or stays on the
			// start tag when it is self-closing.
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

		public CommentRangeEnd Clone()
		{
			CommentRangeEnd copy = new CommentRangeEnd();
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

			// A negative ID is left out. For example, ID 3 with DisplacedByCustomXml None gives
			// <w:commentRangeEnd w:id="3"/>.
			if (ID > -1)
			{
				str = str + " " + "w:id=\"" + ID.ToString() + "\"";
			}

			if (DisplacedByCustomXml != Word.DisplacedByCustomXml.None)
			{
				str = str + " " + "w:displacedByCustomXml=\"" + EnumHelper.GetString(DisplacedByCustomXml) + "\"";
			}
		
			return "<w:commentRangeEnd" + str + "/>";
		}
	}
}
