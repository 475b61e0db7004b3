using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Marks where a comment's anchored range ends, matched to its start by ID. It holds no child
	/// content.
	/// </summary>
	public class CommentRangeEnd : MarkupRange
	{
		public CommentRangeEnd()
		{

		}

		public CommentRangeEnd(long id)
		{

			ID = id;
		}

		internal CommentRangeEnd(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			string name = OpenXmlNames.COMMENT_RANGE_END;

			// Attributes are read before the loop below moves the reader, while it is still on the
			// start tag.
			string displaced = reader.GetAttribute(OpenXmlNames.DISPLACED_BY_CUSTOM_XML, Constant.WORD_NAMESPACE);
			string id = reader.GetAttribute(OpenXmlNames.ID, Constant.WORD_NAMESPACE);

			if (displaced != null && displaced.Length > 0)
			{
				this.DisplacedByCustomXml = Globals.ParseDisplacedByCustomXml(displaced);
			}

			if (id != null && id.Length > 0)
			{
				// A non-numeric or out-of-range w:id throws here. An absent or empty one leaves ID
				// unchanged.
				ID = long.Parse(id);
			}

			// Advances until this element is finished: its end tag, or the element itself when it
			// is self-closing.
			while (true)
			{
				if (reader.LocalName == name && reader.NamespaceURI == Constant.WORD_NAMESPACE)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> list = new List<IContentElement>();

			return list;
		}

		public CommentRangeEnd Clone()
		{
			CommentRangeEnd copy = new CommentRangeEnd();
			copy.DisplacedByCustomXml = this.DisplacedByCustomXml;
			copy.ID = this.ID;

			return copy;
		}

		internal override MarkupRange CloneMarkupRange()
		{
			return Clone();
		}

		public override string ToString()
		{
			string str = "";

			// Negative IDs are treated as unset and left out of the markup.
			if (ID > -1)
			{
				str = str + " " + "w:id=\"" + ID.ToString() + "\"";
			}

			// The attribute is written only when the value differs from None.
			if (DisplacedByCustomXml != Word.DisplacedByCustomXml.None)
			{
				str = str + " " + "w:displacedByCustomXml=\"" + Globals.DisplacedByCustomXmlToString(DisplacedByCustomXml) + "\"";
			}
		
			return "<w:commentRangeEnd" + str + "/>";
		}
	}
}
