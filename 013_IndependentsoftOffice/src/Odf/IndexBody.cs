/*
 * Reads a text:index-body element into an ordered list of index content items, and writes it back
 * as XML. The internal constructor parses from an OdfReader, GetContentElements flattens the tree
 * and links each direct child to this body as parent, Clone copies the items, and ToString
 * serializes them.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class IndexBody :IContentElement
	{
		private IContentElement parent;
		
		/// <summary>
		/// Initializes a new instance of the IndexBody class.
		/// </summary>
		public IndexBody()
		{
		}
		
		/// <summary>
		/// Expects the reader on the index-body start tag. On return the reader rests on the
		/// matching end tag, or on the self-closing element, without moving past it.
		/// </summary>
		internal IndexBody(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{

			// Loops until the matching index-body end tag; an empty index-body stops at once, so a
			// self-closing index-body yields an empty content list.
			while (!(reader.Reader.LocalName == "index-body" && reader.Reader.NamespaceURI == OdfNamespace.TEXT && reader.Reader.NodeType == XmlNodeType.EndElement) && !(reader.Reader.IsEmptyElement && reader.Reader.LocalName == "index-body" && reader.Reader.NamespaceURI == OdfNamespace.TEXT))
			{
				// Unrecognised start elements fall through to the Read below, so the loop walks
				// into their children. A recognised element nested inside an unknown wrapper is
				// still added here.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "p" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					Paragraph paragraph = new Paragraph(reader);
					content.Add(paragraph);

				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "h" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					Heading heading = new Heading(reader);
					content.Add(heading);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "table" && reader.Reader.NamespaceURI == OdfNamespace.TABLE)
				{
					Table table = new Table(reader);
					content.Add(table);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "list" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					List list = new List(reader);
					content.Add(list);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "table-of-content" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					TableOfContents tableOfContents = new TableOfContents(reader);
					content.Add(tableOfContents);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "illustration-index" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					IndexOfIllustrations indexOfIllustrations = new IndexOfIllustrations(reader);
					content.Add(indexOfIllustrations);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "section" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					Section section = new Section(reader);
					content.Add(section);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "soft-page-break" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					// Created without the reader because it has no content to parse. The element
					// is stepped over by the Read at the end of the loop.
					SoftPageBreak softPageBreak = new SoftPageBreak();
					content.Add(softPageBreak);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "index-title" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					IndexTitle indexTitle = new IndexTitle(reader);
					content.Add(indexTitle);
				}
				
				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Gets child elements content.
		/// </summary>
		/// <returns>List of child elements content</returns>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			// Flattens depth-first in document order. Each item comes first, followed by all of
			// its descendants.
			foreach (IIndexContent indexContent in content)
			{
				// Parents are assigned only here, not during parsing. GetParent on an item returns
				// whatever was last set until this method runs.
				indexContent.SetParent(this);
				contentElements.Add(indexContent);

				foreach (IContentElement child in indexContent.GetContentElements())
				{
					contentElements.Add(child);
				}
			}

			return contentElements;
		}

		/// <summary>
		/// Gets parent element.
		/// </summary>
		/// <returns>Parent element</returns>
		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance</returns>
		public IndexBody Clone()
		{
			// The copy gets no parent. Each item is duplicated through its own Clone.
			IndexBody indexBody = new IndexBody();

			foreach (IIndexContent indexContent in content)
			{
				indexBody.content.Add(indexContent.Clone());
			}

			return indexBody;
		}

		public override string ToString()
		{
			string xml = "<text:index-body>";

			// An empty list yields just the opening and closing tags.
			for (int i = 0; i < content.Count; i++)
			{
				xml += content[i].ToString();
			}

			xml += "</text:index-body>";

			return xml;
		}

		/// <summary>
		/// Returns the live list, so adding or removing items changes this body directly.
		/// </summary>
		public IList<IIndexContent> Content
		{
			get
			{ 
				return content;
			}
		}

		/// <summary>
		/// The field initializer runs before the constructor body, so the list exists before Read
		/// fills it.
		/// </summary>
		IList<IIndexContent> content = new List<IIndexContent>();
	}
}
