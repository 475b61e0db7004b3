/*
 * Models a text:paragraph-count element as its style-namespace num-format attribute plus its text
 * content. Parsing reads both values and then walks the shared reader to the element's end.
 * ToString rebuilds the element and writes num-format only when it is non-null.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class ParagraphCount : Field
	{
		private string numberFormat;
		private string val;
		
		public ParagraphCount()
		{
		}

		internal ParagraphCount(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startElementName = "paragraph-count";
			numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			val = reader.ReadString();

			// Stops on the closing tag, or on the start tag itself when the element is empty, so
			// the caller's reader is left at the end of this element.
			while (true)
			{
				if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

		public ParagraphCount Clone()
		{
			ParagraphCount clone = new ParagraphCount();
			clone.numberFormat = numberFormat;
			clone.val = val;

			return clone;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string values = "";
			// Only null is skipped, so an empty string still produces num-format="".
			if (numberFormat != null)
			{
				values += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
			}

			string xml = "<text:paragraph-count" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:paragraph-count>";

			return xml;
		}
		
		public string NumberFormat
		{
			get { return numberFormat; }
			set { numberFormat = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
