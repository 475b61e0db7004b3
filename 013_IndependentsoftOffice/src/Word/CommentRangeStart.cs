using System.Xml;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Marks where a comment's anchored range starts. CommentRangeEnd and CommentReference pair
	/// with it through the same ID.
	/// </summary>
	public class CommentRangeStart : MarkupRange
	{
		public CommentRangeStart()
		{

		}

		public CommentRangeStart(long id)
		{

			ID = id;
		}

		internal CommentRangeStart(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			string name = OpenXmlNames.COMMENT_RANGE_START;

			// Attributes must be taken here, before the loop below advances the reader off the
			// start tag.
			string displaced = reader.GetAttribute(OpenXmlNames.DISPLACED_BY_CUSTOM_XML, Constant.WORD_NAMESPACE);
			string id = reader.GetAttribute(OpenXmlNames.ID, Constant.WORD_NAMESPACE);

			if (displaced != null && displaced.Length > 0)
			{
				this.DisplacedByCustomXml = Globals.ParseDisplacedByCustomXml(displaced);
			}

			if (id != null && id.Length > 0)
			{
				// A malformed or oversized number throws FormatException or OverflowException. A
				// missing or empty attribute keeps the current ID.
				ID = long.Parse(id);
			}

			while (true)
			{
				// Stops on this element's own end tag, or on the start tag itself when it is
				// empty, so the caller resumes right after it.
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

		public CommentRangeStart Clone()
		{
			CommentRangeStart copy = new CommentRangeStart();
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

			// Any ID below zero counts as unset and is omitted.
			if (ID > -1)
			{
				str = str + " " + "w:id=\"" + ID.ToString() + "\"";
			}

			if (DisplacedByCustomXml != Word.DisplacedByCustomXml.None)
			{
				str = str + " " + "w:displacedByCustomXml=\"" + Globals.DisplacedByCustomXmlToString(DisplacedByCustomXml) + "\"";
			}
		
			return "<w:commentRangeStart" + str + "/>";
		}
	}
}
