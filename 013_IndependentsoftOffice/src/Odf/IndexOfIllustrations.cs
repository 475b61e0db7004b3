using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents an index of illustration.
	/// </summary>
	public class IndexOfIllustrations :ITextContent,IIndexContent,Styles.IHeaderFooterContent,ICellContent
	{

		private IndexOfIllustrationsSource indexOfIllustrationsSource;
		private IndexBody indexBody;
		private string name;
		private string style;
		private bool isProtected;
		private string protectionKey;
		private IContentElement parent;
		
		/// <summary>
		/// Initializes a new instance of the IndexOfIllustrations class.
		/// </summary>
		public IndexOfIllustrations()
		{
		}
		
		/// <summary>
		/// Reads attributes first while the reader still sits on the start tag, then walks the
		/// children.
		/// </summary>
		internal IndexOfIllustrations(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			name = reader.Reader.GetAttribute("name", OdfNamespace.TEXT);
			style = reader.Reader.GetAttribute("style-name", OdfNamespace.TEXT);
			protectionKey = reader.Reader.GetAttribute("protection-key", OdfNamespace.TEXT);

			// A missing or empty protected attribute leaves isProtected false.
			string value = reader.Reader.GetAttribute("protected", OdfNamespace.TEXT);
			if (value != null && value.Length > 0)
			{
				isProtected = OdfConverter.ToBool(value);
			}


			// Stops at the matching illustration-index end tag; a self-closing element is treated
			// as having no source and no body.
			while (!(reader.Reader.LocalName == "illustration-index" && reader.Reader.NamespaceURI == OdfNamespace.TEXT && reader.Reader.NodeType == XmlNodeType.EndElement) && !(reader.Reader.IsEmptyElement))
			{
				// If several source or body elements appear, the last one read replaces the
				// earlier ones.
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "illustration-index-source" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					indexOfIllustrationsSource = new IndexOfIllustrationsSource(reader);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "index-body" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					indexBody = new IndexBody(reader);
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

			// Without a body the index reports no child elements; the source settings are never
			// included.
			if (indexBody != null)
			{
				contentElements.Add(indexBody);

				// The body comes first, followed by its flattened descendants, the same order used
				// by IndexBody itself.
				foreach (IContentElement child in indexBody.GetContentElements())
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
		public IndexOfIllustrations Clone()
		{
			// Source and body are deep copied; strings are shared, which is harmless since they
			// are immutable. The parent is not carried over.
			IndexOfIllustrations index = new IndexOfIllustrations();

			if (indexOfIllustrationsSource != null)
			{
				index.indexOfIllustrationsSource = indexOfIllustrationsSource.Clone();
			}

			if (indexBody != null)
			{
				index.indexBody = indexBody.Clone();
			}

			index.name = name;
			index.style = style;
			index.isProtected = isProtected;
			index.protectionKey = protectionKey;

			return index;
		}

        /// <summary>
        /// Each interface Clone returns the same deep copy so callers of any interface get a full
        /// IndexOfIllustrations.
        /// </summary>
        ITextContent ITextContent.Clone()
        {
           return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        Styles.IHeaderFooterContent Styles.IHeaderFooterContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
		{
			// Attributes are written only when set; a false isProtected and null strings are
			// omitted, so reading the output back gives the same values.
			string xml = "<text:illustration-index";

			if (name != null)
			{
				xml += " text:name=\"" + OdfConverter.ToXml(name) + "\"";
			}

			if (style != null)
			{
				xml += " text:style-name=\"" + OdfConverter.ToXml(style) + "\"";
			}

			// Only true is ever written; false is expressed by leaving the attribute out.
			if (isProtected)
			{
				xml += " text:protected=\"true\"";
			}

			if (protectionKey != null)
			{
				xml += " text:protection-key=\"" + OdfConverter.ToXml(protectionKey) + "\"";
			}
							
			xml += ">";

			// The source is written before the body, matching the order the reader accepts.
			if (indexOfIllustrationsSource != null)
			{
				xml += indexOfIllustrationsSource.ToString();
			}

			if (indexBody != null)
			{
				xml += indexBody.ToString();
			}

			xml += "</text:illustration-index>";

			return xml;
		}

		/// <summary>
		/// Gets or sets index of illustration source.
		/// </summary>
		public IndexOfIllustrationsSource Source
		{
			get
			{ 
				return indexOfIllustrationsSource;
			}
			set
			{ 
				indexOfIllustrationsSource = value;
			}
		}

		/// <summary>
		/// Gets or sets index body.
		/// </summary>
		public IndexBody IndexBody
		{
			get
			{ 
				return indexBody;
			}
			set
			{ 
				indexBody = value;
			}
		}

		/// <summary>
		/// Gets or sets name.
		/// </summary>
		public string Name
		{
			get
			{ 
				return name;
			}
			set
			{ 
				name = value;
			}
		}

		/// <summary>
		/// Gets or sets style.
		/// </summary>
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

		/// <summary>
		/// Gets or sets if is protected.
		/// </summary>
		public bool IsProtected
		{
			get
			{ 
				return isProtected;
			}
			set
			{ 
				isProtected = value;
			}
		}

		/// <summary>
		/// Gets or sets protection key.
		/// </summary>
		public string ProtectionKey
		{
			get
			{ 
				return protectionKey;
			}
			set
			{ 
				protectionKey = value;
			}
		}
	}
}
