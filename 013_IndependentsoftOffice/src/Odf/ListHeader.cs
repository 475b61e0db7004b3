using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represent a header element in a list. Represents the &lt;text:list-header&gt; element.
	/// </summary>
	public class ListHeader : IContentElement
	{
		private IContentElement parent;

		private IList<ITextContent> content = new List<ITextContent>();

		/// <summary>
		/// Creates new ListHeader.
		/// </summary>
		public ListHeader()
		{
		}

		internal ListHeader(OdfXmlTextReader reader)
		{
			ParseStartElement( reader);
		}

		/// <summary>
		/// Adds paragraph.
		/// </summary>
		/// <param name="paragraph">A paragraph to add</param> 
		public void Add(Paragraph paragraph)
		{
			content.Add(paragraph);
		}

		/// <summary>
		/// Adds heading.
		/// </summary>
		/// <param name="heading">A heading to add</param> 
		public void Add(Heading heading)
		{
			content.Add(heading);
		}

		/// <summary>
		/// Adds list.
		/// </summary>
		/// <param name="list">A list to add</param> 
		public void Add(List list)
		{
			content.Add(list);
		}

		private void ParseStartElement( OdfXmlTextReader reader)
		{
			while (true)
			{
				// Each branch hands the reader to the child's constructor, which consumes the
				// child's markup. Only p, h and list in the text namespace become content. Other
				// elements are stepped over one node at a time.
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
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					List list = new List(reader);
					content.Add(list);
				}

				// Stops on this header's own end tag, or on the start tag when it is empty
				// (<text:list-header/>). A nested list-header sits inside a child list and is
				// consumed there, so it does not end this loop.
				if (reader.XmlReader.LocalName == "list-header" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Runs after a child is parsed as well, so the reader leaves the child's last node
				// before testing again.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a flattened pre-order list: each direct child, then all of its descendants. It
		/// sets each direct child's parent to this header on every call.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> elements = new List<IContentElement>();
			foreach (ITextContent element in content)
			{
				IContentElement parentElement = element;
				parentElement.SetParent(this);
				elements.Add(parentElement);

				foreach (IContentElement childElement in parentElement.GetContentElements())
				{
					elements.Add(childElement);
				}
			}

			return elements;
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
		/// Creates new ListHeader, that is copy of current ListHeader.
		/// </summary>
		/// <returns>ListHeader</returns>
		public ListHeader Clone()
		{
			// Deep copy: each child is cloned. The copy has no parent until GetContentElements is
			// called on a container.
			ListHeader listHeader = new ListHeader();

			foreach (ITextContent item in this.content)
			{
				listHeader.content.Add(item.Clone());
			}

			return listHeader;
		}
		
		/// <summary>
		/// Emits the children in order followed by the closing tag.
		/// </summary>
		public override string ToString()
		{
			string str = "";

			if (content.Count > 0)
			{
				for (int i = 0; i < content.Count; i++)
				{
					str += content[i].ToString();
				}
			}

			str += "</text:list-header>";

			return str;
		}

		/// <summary>
		/// Gets list of text contents in list header.
		/// </summary>
		/// <value>A list of text contents</value>
		public IList<ITextContent> Content
		{
			get
			{
				return content;
			}
		}
	}
}
