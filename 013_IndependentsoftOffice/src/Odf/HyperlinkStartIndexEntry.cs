/*
 * Represents a hyperlink-start marker inside a table-of-contents entry template, holding only an
 * optional style name. Parse reads the style attribute from the current element, then moves the
 * reader forward past any children until it reaches the end of the element or finds it empty, and
 * leaves the reader on that node. Clone copies the style, and ToString writes one tag with the
 * style attribute included only when it is not null.
 */
namespace Independentsoft.Office.Odf
{
	public class HyperlinkStartIndexEntry : ITableOfContentsEntryTemplateContent
	{
		private string style;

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

		public HyperlinkStartIndexEntry()
			: base()
		{
		}

		internal HyperlinkStartIndexEntry(InternalXmlReader reader)
			: base()
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = StringTable.Get(165908);
			string elementNamespace = StringTable.Get(174000);

			style = reader.Reader.GetAttribute(StringTable.Get(173712), StringTable.Get(174000));

			// Nothing inside the element is kept. The loop only advances the reader to the end
			// node so the caller can continue from there.
			while (true)
			{
				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == elementNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		public HyperlinkStartIndexEntry Clone()
		{
			HyperlinkStartIndexEntry hyperlinkStartIndexEntry = new HyperlinkStartIndexEntry();
			hyperlinkStartIndexEntry.style = style;
			return hyperlinkStartIndexEntry;
		}

		ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			if (style != null)
			{
				attributes = attributes + StringTable.Get(173490) + Util.EncodeEscapeCharacters(style) + StringTable.Get(24950);
			}

			// The output is one tag with no child content, whether or not a style is set.
			return StringTable.Get(166397) + attributes + StringTable.Get(24870);
		}
	}
}
