/*
 * Models a text:table-count field made of an optional number format and the displayed count text.
 * The reader constructor reads the num-format attribute, then the element text, then moves the
 * reader to the element's end. ToString writes the format only when it is set and puts the text
 * between the tags. Clone copies both values for CloneField.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class TableCount : Field
	{
		private string numberFormat;
		private string val;

		public TableCount()
		{
		}

		internal TableCount(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "table-count";

			// num-format is looked up in the style namespace rather than the text namespace, and
			// is written back with the style prefix.
			this.numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// The text is read after the attribute so that the attribute is taken while the reader
			// is still on the start tag.
			this.val = reader.ReadString();

			while (true)
			{
				if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public TableCount Clone()
		{
			TableCount tableCount = new TableCount();
			tableCount.numberFormat = numberFormat;
			tableCount.val = val;

			return tableCount;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override String ToString()
		{
			String attributes = "";

			// A null format leaves the attribute out entirely, so a default-built field writes a
			// bare <text:table-count> tag.
			if (numberFormat != null)
			{
				attributes += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
			}

			String element = "<text:table-count" + attributes + ">";
			
			if (this.val != null)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:table-count>";

			return element;
		}

		public String NumberFormat
		{
			get { return numberFormat; }
			set { this.numberFormat = value; }
		}

		public String Value
		{
			get { return val; }
			set { this.val = value; }
		}

	}
}
