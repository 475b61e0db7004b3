/*
 * Represents a text:bookmark-ref element: a reference to a bookmark by name, an optional reference
 * format and the text shown for it. It has no child items, so GetContentElements returns an empty
 * list. Parse reads the attributes and text from an XmlReader, and ToString writes the element
 * back with the text escaped.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class BookmarkReference : IParagraphContent
	{
		private string name;
		/// <summary>
		/// None stands for an absent reference-format attribute, and ToString then leaves the
		/// attribute out.
		/// </summary>
		private ReferenceFormat format = ReferenceFormat.None;
		private string value;
		private IContentElement parent;

		public BookmarkReference()
		{

		}

		internal BookmarkReference(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			string localName = "bookmark-ref";
			string namespaceUri = Namespace.TEXT_URI;

			name = reader.GetAttribute("ref-name", Namespace.TEXT_URI);
			string attributeFormat = reader.GetAttribute("reference-format", Namespace.TEXT_URI);

			if (attributeFormat != null && attributeFormat.Length > 0)
			{
				format = EnumParser.ParseReferenceFormat(attributeFormat);
			}

			// ReadString collects the element's text content. The loop below then reads on until
			// the reader stands on this element's end tag, or on the element itself when it is
			// empty.
			value = reader.ReadString();

			while (!(reader.LocalName == localName && reader.NamespaceURI == namespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				reader.Read();
			}
		}

        public IList<IContentElement> GetContentElements()
        {
            // Returns a new empty list on each call, since this element has no child items to
            // flatten.
            return new List<IContentElement>();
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
        /// Copies only the three data fields; the parent link is left null.
        /// </summary>
        public BookmarkReference Clone()
        {
            BookmarkReference copy = new BookmarkReference();

            copy.name = name;
            copy.format = format;
            copy.value = value;

            return copy;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

		/// <summary>
		/// The local variable value hides the field of the same name, hence this.value for the
		/// text. Null text gives an empty element body, the same as empty text.
		/// </summary>
		public override string ToString()
		{
			string str = "";
			if (name != null)
			{
				str = str + " text:ref-name=\"" + Util.ReplaceXmlChars(name) + "\"";
			}
			if (format != ReferenceFormat.None)
			{
				str = str + " text:reference-format=\"" + EnumParser.ParseReferenceFormat(format) + "\"";
			}

			string value = "<text:bookmark-ref" + str + ">";
			if (this.value != null)
			{
				value += Util.ReplaceXmlChars(this.value);
			}
			value += "</text:bookmark-ref>";

			return value;
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public ReferenceFormat Format
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
	}
}
