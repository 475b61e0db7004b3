/*
 * Holds the template for entries of an illustration index: an optional style name and an ordered
 * list of template parts. Parse reads the style, then moves forward through the element and turns
 * each recognised child start element into one of four part types: page number, text, span or tab
 * stop. It passes over all other nodes until it reaches the end of the element. Clone copies the
 * style and clones each part, keeping their order. ToString writes the element with each part's
 * output placed between the opening and closing parts.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class IllustrationIndexEntryTemplate
	{
		private string style;

		/// <summary>
		/// The parts are kept in document order, and both Clone and ToString keep this order.
		/// </summary>
		private System.Collections.Generic.IList<IIllustrationIndexEntryTemplateContent> content = new System.Collections.Generic.List<IIllustrationIndexEntryTemplateContent>();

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

		public System.Collections.Generic.IList<IIllustrationIndexEntryTemplateContent> Content
		{
			get
			{
				return content;
			}
		}

		public IllustrationIndexEntryTemplate()
			: base()
		{
		}

		internal IllustrationIndexEntryTemplate(DocumentReader reader)
			: base()
		{
			Parse(reader);
		}

		private void Parse(DocumentReader reader)
		{
			string elementName = StringTable.Get(166360);
			string elementNamespace = StringTable.Get(174000);

			style = reader.Reader.GetAttribute(StringTable.Get(173712), StringTable.Get(174000));

			while (true)
			{
				// The else-if chain creates at most one part per reader position. After a part is
				// created, the end check below runs against the position where that part's
				// constructor left the reader.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StringTable.Get(166334) && reader.Reader.NamespaceURI == StringTable.Get(174000))
				{
					content.Add(new PageNumberIndexEntry(reader));
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StringTable.Get(166278) && reader.Reader.NamespaceURI == StringTable.Get(174000))
				{
					content.Add(new TextIndexEntry(reader));
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StringTable.Get(166293) && reader.Reader.NamespaceURI == StringTable.Get(174000))
				{
					content.Add(new SpanIndexEntry(reader));
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StringTable.Get(166244) && reader.Reader.NamespaceURI == StringTable.Get(174000))
				{
					content.Add(new TabStopIndexEntry(reader));
				}

				// An empty template element ends the loop on the first pass and leaves content
				// empty. Otherwise the loop ends on this element's end tag.
				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == elementNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		public IllustrationIndexEntryTemplate Clone()
		{
			IllustrationIndexEntryTemplate illustrationIndexEntryTemplate = new IllustrationIndexEntryTemplate();

			// Each part is copied through its own Clone, so the new template does not get the same
			// part objects.
			foreach (IIllustrationIndexEntryTemplateContent current in content)
			{
				illustrationIndexEntryTemplate.content.Add(current.Clone());
			}

			illustrationIndexEntryTemplate.style = style;
			return illustrationIndexEntryTemplate;
		}

		public override string ToString()
		{
			string attributes = "";

			// A null style leaves the attribute out, and an empty string writes it with an empty
			// value.
			if (style != null)
			{
				attributes = attributes + StringTable.Get(173490) + Util.EncodeEscapeCharacters(style) + StringTable.Get(24950);
			}

			string result = StringTable.Get(166223) + attributes + StringTable.Get(32431);

			// An empty content list produces just the opening and closing parts.
			for (int i = 0; i < content.Count; i++)
			{
				result += content[i].ToString();
			}

			result += StringTable.Get(166183);
			return result;
		}
	}
}
