/*
 * Represents a character-count field by a number format and a text value. Parsing reads the format
 * attribute and the text from a reader on a text:character-count element, then moves to its end.
 * ToString writes both back escaped, and Clone copies them.
 */
namespace Independentsoft.Office.Odf.Fields
{
	public class CharacterCount : Field
	{
		private string numberFormat;
		private string val;
		
		public CharacterCount()
		{
		}
		
		internal CharacterCount(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
		{
			string localNameStart = "character-count";
			
			// The format attribute lives in the style namespace although the element itself is in
			// the text namespace; GetAttribute returns null when it is absent.
			numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			this.val = reader.ReadString();
			
			while (true)
			{
				if (reader.XmlReader.LocalName == localNameStart && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}
		
		public override System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}
		
		public CharacterCount Clone()
		{
			return new CharacterCount { numberFormat = numberFormat, val = val };
		}
		
		internal override Field CloneField()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string attributeString = "";
			
			// Only null omits style:num-format; an empty string is still written as an empty
			// attribute.
			if (numberFormat != null)
			{
				attributeString += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
			}
			
			string retval = "<text:character-count" + attributeString + ">";
			if (val != null)
			{
				retval += Util.EncodeEscapeCharacters(val);
			}
			
			retval += "</text:character-count>";
			
			return retval;
		}
		
		public string NumberFormat
		{
			get
			{
				return numberFormat;
			}
			set
			{
				numberFormat = value;
			}
		}
		
		public string Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;
			}
		}
	}
}
