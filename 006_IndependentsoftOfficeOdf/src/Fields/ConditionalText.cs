/*
 * Represents a conditional text field: a condition, the strings for its true and false outcomes, a
 * current-value flag and a display value. Parsing reads these attributes and the text from a
 * reader on text:conditional-text, then advances to its end. ToString writes them back, but only
 * when a condition is present. Clone copies all five fields, and CloneField returns the copy as a
 * Field.
 */
namespace Independentsoft.Office.Odf.Fields
{
	public class ConditionalText : Field
	{
		private string condition;
		private string valueIfTrue;
		private string valueIfFalse;
		/// <summary>
		/// Defaults to false and is written only when true, so a parsed false value leaves no
		/// attribute.
		/// </summary>
		private bool isCurrentValue;
		private string val;
		
		public ConditionalText()
		{
		}
		
		internal ConditionalText(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
		{
			string localNameStart = "conditional-text";
			
			condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			valueIfTrue = reader.XmlReader.GetAttribute("string-value-if-true", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			valueIfFalse = reader.XmlReader.GetAttribute("string-value-if-false", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			
			string isCurrentValueString = reader.XmlReader.GetAttribute("current-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			
			// A missing or empty current-value attribute keeps the false default.
			if (isCurrentValueString != null && isCurrentValueString.Length > 0)
			{
				isCurrentValue = Util.ParseBoolean(isCurrentValueString);
			}
			
			// Reads the element's text as the displayed value before the loop below skips to the
			// closing tag.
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
		
		public ConditionalText Clone()
		{
			return new ConditionalText { condition = condition, isCurrentValue = isCurrentValue, val = val, valueIfFalse = valueIfFalse, valueIfTrue = valueIfTrue };
		}
		
		internal override Field CloneField()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			// With a null or empty condition the whole field, its value included, serializes to an
			// empty string.
			if (condition == null || condition.Length == 0)
			{
				return "";
			}
			
			string attributeString = "";
			
			if (condition != null)
			{
				attributeString += " text:condition=\"" + Util.EncodeEscapeCharacters(condition) + "\"";
			}
			
			// Both outcome strings are always written; a null one becomes an empty attribute, so
			// null and an empty string serialize alike.
			attributeString += " text:string-value-if-true=\"" + (valueIfTrue != null ? Util.EncodeEscapeCharacters(valueIfTrue) : "") + "\"";
			attributeString += " text:string-value-if-false=\"" + (valueIfFalse != null ? Util.EncodeEscapeCharacters(valueIfFalse) : "") + "\"";
			
			if (isCurrentValue)
			{
				attributeString += " text:current-value=\"true\"";
			}
			
			string retval = "<text:conditional-text" + attributeString + ">";
			if (val != null)
			{
				retval += Util.EncodeEscapeCharacters(val);
			}
			
			retval += "</text:conditional-text>";
			
			return retval;
		}
		
		public string Condition
		{
			get
			{
				return condition;
			}
			set
			{
				condition = value;
			}
		}
		
		public string ValueIfTrue
		{
			get
			{
				return valueIfTrue;
			}
			set
			{
				valueIfTrue = value;
			}
		}
		
		public string ValueIfFalse
		{
			get
			{
				return valueIfFalse;
			}
			set
			{
				valueIfFalse = value;
			}
		}
		
		public bool IsCurrentValue
		{
			get
			{
				return isCurrentValue;
			}
			set
			{
				isCurrentValue = value;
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
