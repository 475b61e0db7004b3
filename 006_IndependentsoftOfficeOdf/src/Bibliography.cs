/*
 * Models a text:bibliography section with a name, a style, protection settings, an optional source
 * description and an optional index body. Parse reads the attributes from the current start
 * element. It then walks the reader forward, handing bibliography-source and index-body children
 * to their own constructors until it reaches the matching end tag. ToString rebuilds the element
 * from the fields, Clone copies it deeply, and GetContentElements exposes only the index body and
 * its descendants.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	public class Bibliography : ITextContent, IIndexContent, IContentElement, ICellContent, IHeaderFooterContent
    {
		private string name;
		private string style;
		private bool isProtected;
		private string protectionKey;

		private BibliographySource source;
		private IndexBody indexBody;
		private IContentElement parent;

		public Bibliography()
		{

		}

        internal Bibliography(InternalXmlReader reader)
        {
			Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
		{
			string node = "bibliography";

			string ns = Namespace.Text;

			name = reader.XmlReader.GetAttribute("name", Namespace.Text);
			style = reader.XmlReader.GetAttribute("style-name", Namespace.Text);
			protectionKey = reader.XmlReader.GetAttribute("protection-key", Namespace.Text);

			string isProtectedString = reader.XmlReader.GetAttribute("protected", Namespace.Text);

			// A missing or empty attribute leaves isProtected at false.
			if (isProtectedString != null && isProtectedString.Length > 0)
			{
				isProtected = Util.ParseBoolean(isProtectedString);
			}

			// Ends on the bibliography end tag, or at once when the start element is empty; other
			// child elements are read past and ignored. If the same child appears twice, the later
			// one replaces the earlier.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bibliography-source" && reader.XmlReader.NamespaceURI == ns)
				{
					source = new BibliographySource(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-body" && reader.XmlReader.NamespaceURI == ns)
				{
					indexBody = new IndexBody(reader);
				}

				if (reader.XmlReader.LocalName == node && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// The reader advances only after the checks, so the node a child constructor
				// leaves the reader on is tested before moving on.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// The source is not included; the index body comes first, then its descendants. Unlike
		/// AttributedText, no parent links are set here.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			if (indexBody != null)
			{
				contentElements.Add(indexBody);

				foreach (IContentElement child in indexBody.GetContentElements())
				{
					contentElements.Add(child);
				}
			}

			return contentElements;
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		public Bibliography Clone()
        {
			// The parent link is left unset on the clone, and the source and index body are cloned
			// rather than shared.
			Bibliography clone = new Bibliography();
			clone.name = name;
			clone.style = style;
			clone.isProtected = isProtected;
			clone.protectionKey = protectionKey;

			if (source != null)
			{
				clone.source = source.Clone();
			}

			if (indexBody != null)
			{
				clone.indexBody = indexBody.Clone();
			}

			return clone;
        }

		/// <summary>
		/// Each interface-typed Clone goes through the public Clone, so all four return the same
		/// kind of deep copy.
		/// </summary>
		ITextContent ITextContent.Clone()
		{
			return Clone();
		}

		ICellContent ICellContent.Clone()
		{
			return Clone();
		}

		IHeaderFooterContent IHeaderFooterContent.Clone()
		{
			return Clone();
		}

		IIndexContent IIndexContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			// The name attribute is always written; a null name falls back to "bibliography".
			xml += " text:name=\"" + (name != null?Util.EncodeEscapeCharacters(name):"bibliography") + "\"";

			if (style != null)
			{
				xml += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			// Only true is written; false is expressed by leaving the attribute out.
			if (isProtected)
			{
				xml += " text:protected=\"true\"";
			}

			if (protectionKey != null)
			{
				xml += " text:protection-key=\"" + Util.EncodeEscapeCharacters(protectionKey) + "\"";
			}

			xml = "<text:bibliography" + xml + ">";

			if (source != null)
			{
				xml += source.ToString();
			}

			if (indexBody != null)
			{
				xml += indexBody.ToString();
			}

			xml += "</text:bibliography>";

			return xml;
		}

		public BibliographySource Source
		{
			get { return source; }
			set { source = value; }
		}

		public IndexBody IndexBody
		{
			get { return indexBody; }
			set { indexBody = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public bool IsProtected
		{
			get { return isProtected; }
			set { isProtected = value; }
		}

		public string ProtectionKey
		{
			get { return protectionKey; }
			set { protectionKey = value; }
		}
	}
}
