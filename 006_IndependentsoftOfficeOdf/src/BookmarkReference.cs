/*
 * Represents text:bookmark-ref: a reference to a named bookmark, with an optional reference format
 * and a displayed text value. The internal constructor reads the ref-name and reference-format
 * attributes, takes the text through the reader's ReadString, then advances to the element's end.
 * ToString writes the element back, always with separate open and close tags. It has no child
 * content, and its parent is set through IContentElement.SetParent.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class BookmarkReference : IParagraphContent, IContentElement
	{	
		private string						    name;
		private ReferenceFormat					format;
		/// <summary>
		/// The element's text content, kept apart from the name and the format.
		/// </summary>
		private string							val;
		private IContentElement					parent;

		public BookmarkReference()
		{
		}

        internal BookmarkReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "bookmark-ref";
            string endElementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Attributes are read first, while the reader is on the start element.
            name = reader.XmlReader.GetAttribute("ref-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // This local val holds the attribute text and hides the field of the same name, so the
            // element text below has to be stored through this.val.
            string val = reader.XmlReader.GetAttribute("reference-format", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // A missing or empty attribute leaves format unchanged.
            if (val != null && val.Length > 0)
            {
                format = EnumUtil.ParseReferenceFormat(val);
            }

            this.val = reader.ReadString();

            // Advances node by node until the matching bookmark-ref end element, or stops at once
            // if the current node is that element and it is empty.
            while (true)
            {
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == endElementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A bookmark reference has no child content elements, so each call returns a new empty
        /// list.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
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
		/// Copies name, format and value; the parent stays null.
		/// </summary>
		public BookmarkReference Clone()
		{
			return new BookmarkReference() { name = name, format = format, val = val};
		}

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
	
		public override String ToString()
		{
			string attributes = "";

			if(name != null)
			{
                attributes += " text:ref-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// A NotSet format is omitted, so a reference created without a format serializes with
			// at most text:ref-name.
			if(format != ReferenceFormat.NotSet)
			{
                attributes += " text:reference-format=\"" + EnumUtil.ParseReferenceFormat(format) + "\"";
			}

			// Open and close tags are written even when val is null, which gives an element with
			// no text.
			string xmlBookmarkRef =  "<text:bookmark-ref" + attributes + ">";
			
			if(val != null)
			{
				xmlBookmarkRef = xmlBookmarkRef + Util.EncodeEscapeCharacters(val);
			}

			xmlBookmarkRef = xmlBookmarkRef + "</text:bookmark-ref>";

			return xmlBookmarkRef;	
		}

		public string Name
		{
			get { return name; }
			set { this.name = value; }
		}

		public ReferenceFormat Format
		{
			get { return format; }
			set { this.format = value; }
		}

		/// <summary>
		/// The text written between the tags; null writes nothing between them.
		/// </summary>
		public string Value
		{
			get { return val; }
			set { this.val = value; }
		}
	}
}
