/*
 * Holds the parsed children of an ODF text:index-body element and writes them back as XML. The
 * internal constructor hands the reader to Parse, which builds one typed object per recognised
 * child and appends it to the shared content list. GetContentElements, Clone and ToString all work
 * from that list. Parse expects the reader on the index-body start tag, because it collects every
 * recognised element until the matching end.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class IndexBody : IContentElement
	{
		/// <summary>
		/// Null until a caller invokes IContentElement.SetParent; Clone never copies it.
		/// </summary>
		IContentElement parent;

		public IndexBody()
		{
		}

		internal IndexBody(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Each pass first dispatches on the current node, then tests for the end marker, then
			// advances. Elements with other names are not skipped as a unit: Read steps into them,
			// so a recognised element nested inside an unknown one is still added.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Paragraph paragraph = new Paragraph(reader);
					content.Add(paragraph);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Heading heading = new Heading(reader);
					content.Add(heading);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
				{
					Table table = new Table(reader);
					content.Add(table);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					List list = new List(reader);
					content.Add(list);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					TableOfContents tableOfContent = new TableOfContents(reader);
					content.Add(tableOfContent);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					AlphabeticalIndex alphabeticalIndex = new AlphabeticalIndex(reader);
					content.Add(alphabeticalIndex);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bibliography" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Bibliography bibliography = new Bibliography(reader);
					content.Add(bibliography);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					TableIndex tableIndex = new TableIndex(reader);
					content.Add(tableIndex);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "user-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					UserIndex userIndex = new UserIndex(reader);
					content.Add(userIndex);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					ObjectIndex objectIndex = new ObjectIndex(reader);
					content.Add(objectIndex);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					IndexOfIllustrations illustrationIndex = new IndexOfIllustrations(reader);
					content.Add(illustrationIndex);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Section section = new Section(reader);
					content.Add(section);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "soft-page-break" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					// Built without the reader, so no attributes or children are read here; the
					// loop's own Read moves on.
					SoftPageBreak softPageBreak = new SoftPageBreak();
					content.Add(softPageBreak);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					IndexTitle indexTitle = new IndexTitle(reader);
					content.Add(indexTitle);
				}

				// Stops on the closing tag or, for a self-closing index-body, on the start node
				// itself, which leaves content empty. The test runs after dispatch, so the
				// position a child parse leaves behind is checked before Read advances.
				if (reader.XmlReader.LocalName == "index-body" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}


		/// <summary>
		/// Flattens depth-first: each direct child gets this body as parent and is followed at once
		/// by its own descendants. For content [P, T] where P returns none and T returns [C1, C2],
		/// the result is [P, T, C1, C2]. Every item in Content must also implement IContentElement,
		/// or the foreach cast throws InvalidCastException.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> list = new List<IContentElement>();

			foreach (IContentElement element in content)
			{
				element.SetParent(this);
				list.Add(element);

				foreach (IContentElement contentElement in element.GetContentElements())
				{
					list.Add(contentElement);
				}
			}

			return list;
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Returned without a copy, so callers edit children in place and ToString and Clone see
		/// those edits.
		/// </summary>
		private IList<IIndexContent> content = new List<IIndexContent>();
		public IList<IIndexContent> Content
		{
			get
			{
				return content;
			}
		}

		public IndexBody Clone()
		{
			IndexBody indexBody = new IndexBody();

			foreach (IIndexContent element in content)
			{
				indexBody.content.Add(element.Clone());
			}

			return indexBody;
		}

		/// <summary>
		/// Writes the text: prefix without declaring it, so the result is a fragment for a document
		/// that binds it. An empty body gives "&lt;text:index-body&gt;&lt;/text:index-body&gt;".
		/// </summary>
		public override string ToString()
		{
			string xml = "<text:index-body>";

			for (int i = 0; i < content.Count; i++)
			{
				xml += content[i].ToString();
			}

			xml += "</text:index-body>";

			return xml;
		}
	}
}
