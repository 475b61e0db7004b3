/*
 * Carries the text of a text:sheet-name field, which has no attributes. The reader constructor
 * reads the element text and moves the reader to the element's end. ToString writes the text
 * between the tags, and Clone copies the text.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class SheetName : Field
	{
		private string val;

		public SheetName()
		{
		}

		public SheetName(string name)
		{
			val = name;
		}

		internal SheetName(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "sheet-name";

			// ReadString takes the element's text before the loop moves the reader on to the
			// closing tag or the empty element.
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

		public SheetName Clone()
		{
			SheetName sheetName = new SheetName();
			sheetName.val = val;

			return sheetName;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override String ToString()
		{
			String element = "<text:sheet-name>";
			
			// A null value gives <text:sheet-name></text:sheet-name> rather than omitting the
			// element.
			if (this.val != null)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:sheet-name>";

			return element;
		}

		public String Value
		{
			get { return val; }
			set { this.val = value; }
		}

	}
}
