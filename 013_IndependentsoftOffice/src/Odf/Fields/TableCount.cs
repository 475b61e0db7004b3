/*
 * Models a text:table-count field holding a number format and the element's text. Read takes the
 * style:number-format attribute before reading the text, then moves the reader past the element.
 * ToString writes both back as XML.
 */
using System.Collections.Generic;
using System.Security;
using System.Xml;


namespace Independentsoft.Office.Odf.Fields
{
	 public class TableCount : Field
	{
		private string numberFormat;
		private string value;

		public TableCount()
		{
		}

		internal TableCount(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			numberFormat = reader.XmlReader.GetAttribute("number-format", OdfNamespace.style);
			// Value is the text stored in the document; nothing here counts tables.
			value = reader.ReadElementString();

			// Advances to the table-count end tag, skipping nested nodes. It breaks at once on a
			// self-closing element, which has no end tag.
			while (!(reader.XmlReader.LocalName == "table-count" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if (reader.XmlReader.LocalName == "table-count" && reader.XmlReader.NamespaceURI == OdfNamespace.text && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			return contentElements;
		}

		public TableCount Clone()
		{
			TableCount clone = new TableCount();
			clone.numberFormat = numberFormat;
			clone.value = value;

			return clone;
		}

		internal override Field CloneField ()
		{
			return this.Clone ();
		}

		public override string ToString()
		{
			string output = "";
			output += "<text:table-count";

			// A null format omits the attribute; a null value leaves the element empty.
			if (numberFormat != null)
			{
				output += " style:number-format=\"" + SecurityElement.Escape(numberFormat) + "\"";
			}

			output += ">";

			if (value != null)
			{
				output += SecurityElement.Escape(value);
			}

			output += "</text:table-count>";

			return output;
		}
		
		 public string NumberFormat
		{
			get { return numberFormat; }
			set { numberFormat = value; }
		}

		 public string Value
		{
			get { return value; }
			set { this.value = value; }
		}
	}
}
