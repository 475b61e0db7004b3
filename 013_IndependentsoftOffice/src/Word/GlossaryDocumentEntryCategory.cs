using System;
using System.Xml;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Contains a specification of the name and gallery of a Building Block Entry Category when used by individuals working around a Content Control.
	/// </summary>
	public class GlossaryDocumentEntryCategory
	{
		private string name;
		private GlossaryDocumentGalleryType gallery = GlossaryDocumentGalleryType.None;

		/// <summary>
		/// Initializes a new instance of the <see cref="GlossaryDocumentEntryCategory" /> class.
		/// </summary>
		public GlossaryDocumentEntryCategory()
		{
		}

		internal GlossaryDocumentEntryCategory(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endElement = "category";

			// Reads until the closing w:category tag, or stops at once when the category element
			// itself is empty, so the reader is left on the category's own end.
			while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.W) && !(reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.W))
			{
				// Only start elements are examined; text, whitespace and end tags are stepped over
				// by the Read at the bottom of the loop.
				if (reader.XmlReader.IsStartElement())
				{
					if (reader.XmlReader.LocalName == "gallery" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						string stringValue = reader.XmlReader.GetAttribute("val", Namespace.W);

						// An absent or empty w:val leaves the gallery at None, and None is never
						// written back out.
						if (stringValue != null && stringValue.Length > 0)
						{
							gallery = global::WordEnumConverter.ParseGalleryType(stringValue);
						}
					}
	
					// Checked again so that a gallery element and a name element are each tested
					// on the same pass without relying on else.
					if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.LocalName == "name" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							name = reader.XmlReader.GetAttribute("val", Namespace.W);
						}
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Clone this GlossaryDocumentEntryCategory.
		/// </summary>
		/// <returns>A deep copy of GlossaryDocumentEntryCategory.</returns>
		public GlossaryDocumentEntryCategory Clone()
		{
            return new GlossaryDocumentEntryCategory()
            {
                gallery = this.gallery,
                name = this.name,
            };
        }

		/// <summary>
		/// Converts the value of this instance to a string.
		/// </summary>
		/// <returns>A string representation.</returns>
		public override string ToString()
		{
			// Children are written name first, then gallery; each is omitted when unset, so an
			// empty category serialises as an empty pair of tags.
			string xml = "<w:category>";
			
			if(name != null)
			{
				xml += "<w:name w:val=\"" + Util.EncodeEscapeCharacters(name) + "\"/>";
			}
			
			if(gallery != GlossaryDocumentGalleryType.None)
			{
				xml += "<w:gallery w:val=\"" + global::WordEnumConverter.FormatGalleryType(gallery) + "\"/>";
			}

			xml += "</w:category>";

			return xml;
		}

		/// <summary>
		/// Gets or sets value that specifies the gallery of the Building Block Entry Category.
		/// </summary>
		public GlossaryDocumentGalleryType Gallery
		{
			get{ return gallery; }
			set{ gallery = value; }
		}

		/// <summary>
		/// Gets or sets the name of the Building Block Entry Category.
		/// </summary>
		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}
	}
}
