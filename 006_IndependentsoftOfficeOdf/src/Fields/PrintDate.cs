/*
 * Models a text:print-date element carrying a data style name, a date value, a fixed flag and text
 * content. Parsing copies the two string attributes as they are, converts fixed when present,
 * takes the element text, and then advances the shared reader to the element's end. ToString
 * reproduces the element and writes each attribute only when it was set. Clone copies all four
 * fields, including whether fixed was set at all.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class PrintDate : Field
	{
		private string style;
		private string dateValue;
		/// <summary>
		/// Nullable so "never set" stays distinct from false; ToString writes text:fixed only when
		/// this has a value.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public PrintDate()
		{
		}

		internal PrintDate(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startElementName = "print-date";
			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			dateValue = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string isFixedString = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// An absent or empty fixed attribute leaves isFixed null, so it is not written back.
			if (isFixedString != null && isFixedString.Length > 0)
			{
				isFixed = Util.ParseBoolean(isFixedString);
			}
			
			val = reader.ReadString();

			// Ends on this element's end tag, or on the element itself when it is empty, because
			// the check runs before each Read.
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

		public PrintDate Clone()
		{
			PrintDate clone = new PrintDate();
			clone.dateValue = dateValue;
			clone.isFixed = isFixed;
			clone.style = style;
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
			if (style != null)
			{
				values += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}
			if (dateValue != null)
			{
				values += " text:date-value=\"" + Util.EncodeEscapeCharacters(dateValue) + "\"";
			}
			if (isFixed.HasValue)
			{
				// Lowering Boolean.TrueString or FalseString gives "true" or "false".
				values += " text:fixed=\"" + (isFixed.Value ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower()) + "\"";
			}

			string xml = "<text:print-date" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:print-date>";

			return xml;
		}
		
		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public string DateValue
		{
			get { return dateValue; }
			set { dateValue = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}

		public bool IsFixed
		{
			// Reads false while unset. Assigning either value, even false, makes ToString emit
			// text:fixed from then on.
			get { return isFixed.GetValueOrDefault(); }
			set { isFixed = value; }
		}
	}
}
