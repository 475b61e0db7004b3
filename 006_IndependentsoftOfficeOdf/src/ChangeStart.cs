using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Schema;
using Independentsoft.Office.Odf.Styles;
namespace Independentsoft.Office.Odf
{
	/// <summary> 
	/// Represents change start. Element is contained in a deletion element.
	/// </summary>
	public class ChangeStart : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent, IHeaderFooterContent
	{
		private string id;
		private IContentElement parent;

		/// <summary> 
		/// Creates an empty ChangeStart.
		/// </summary>
		public ChangeStart()
		{
		}

		internal ChangeStart(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startName = "change-start";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

			// Only the change-id attribute is kept; the loop then skips to the end of the element.
			id = reader.XmlReader.GetAttribute("change-id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			while (true)
			{
				if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == ns &
					(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary> 
		/// Gets collection of all content elements.
		/// </summary>
		/// <returns>Collection of all content elements.</returns>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary> 
		/// Gets parent content element.
		/// </summary>
		/// <returns>Parent content element.</returns>
		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary> 
		/// Create a copy of the ChangeStart.
		/// </summary>
		/// <returns>A copy of the ChangeStart.</returns>
		public ChangeStart Clone()
		{
			ChangeStart changeStart = new ChangeStart();
			changeStart.id = id;

			return changeStart;
		}

		/// <summary>
		/// Each interface Clone returns the same typed copy, so all content lists share one copy
		/// path.
		/// </summary>
		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}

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
			// Without an id the marker writes nothing, since it would not refer to any change.
			if (id==null || id.Length == 0)
			{
				return "";
			}

			string attributeString = "";

			if (id != null)
			{
				attributeString = attributeString + " text:change-id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			}

			return "<text:change-start" + attributeString + "/>";
		}

		/// <summary> 
		/// Gets or sets changed content ID.
		/// </summary>
		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
	}
}
