/*
 * Models an ODF text:expression field: it reads formula, data style, value type, display mode,
 * value and currency from an XML reader, and writes them back as a text:expression element string.
 * Parsing takes the value from the first office value attribute present, or from the element text
 * if there is none. ToString picks the output attribute from the value type. Clone and CloneField
 * copy all six fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class Expression : Field
    {			
        public Expression()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the text:expression start element; Parse reads its
        /// attributes there before moving the reader.
        /// </summary>
        internal Expression(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "expression";

			formula = reader.XmlReader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			string valueText = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string dateValueText = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string timeValueText = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string booleanValueText = reader.XmlReader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string stringValueText = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string currencyText = reader.XmlReader.GetAttribute("currency", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			// Priority order is value, date-value, time-value, boolean-value, string-value,
			// currency; an element with office:value="3" and office:date-value set gets val "3".
			if(valueText != null)
			{
				val = valueText;
			}
			else if(dateValueText != null)
			{
				val = dateValueText;
			}
			else if(timeValueText != null)
			{
				val = timeValueText;
			}
			else if (booleanValueText != null)
			{
				val = booleanValueText;
			}
			else if (stringValueText != null)
			{
				val = stringValueText;
			}
			else if (currencyText != null)
			{
				val = currencyText;
			}

			// Kept apart from val even when another attribute supplied the value, so ToString can
			// still emit office:currency for Currency types.
			currency = currencyText;

			string valueTypeText = reader.XmlReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			// A missing or empty value-type leaves the default String type.
			if (valueTypeText != null && valueTypeText.Length > 0)
			{
				type = EnumUtil.ParseVariableValueType(valueTypeText);
			}

			string displayText = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (displayText != null && displayText.Length > 0)
			{
				displayType = EnumUtil.ParseDisplayType(displayText);
			}

			// Element text is read only when no value attribute was found, so an attribute value
			// always wins over content.
			if (val==null)
			{
				val = reader.ReadString();
			}

			// Moves the reader forward until it rests on this element's end tag, or stays on the
			// start tag when the element is empty, so the caller resumes after the whole field.
			while (true)
			{
				if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}
		
		public override IList<IContentElement> GetContentElements()
		{
			// An expression has no child content elements; each call returns a new empty list.
			return new List<IContentElement>();
		}

		private string formula;
		private string style;
		/// <summary>
		/// These defaults apply to new instances and to parsed elements that lack value-type or
		/// display.
		/// </summary>
		private VariableValueType type = VariableValueType.String; 
		private DisplayType displayType = DisplayType.Value;
		private string val;
		private string currency;

		/// <summary>
		/// A field-by-field copy is enough, since every field is a string or an enum value.
		/// </summary>
		public Expression Clone()
        {
			return new Expression
			{
				displayType = displayType,
				formula = formula,
				style = style,
				type = type,
				val = val,
				currency = currency
			};
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string areaProperies = "";			

			// value-type is always written, so a new instance emits office:value-type for the
			// String default.
			areaProperies = areaProperies + " office:value-type=\"" + EnumUtil.ParseVariableValueType(type) + "\"";
			
			if (val != null)
			{
				// Float, Percentage and Currency go to office:value; Currency also writes the
				// parsed office:currency code, and any other type falls back to string-value.
				if (type == VariableValueType.Float)
				{
					areaProperies = areaProperies + " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"" ;
				}
				else if (type == VariableValueType.Percentage)
				{
					areaProperies = areaProperies + " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Currency)
				{
					areaProperies = areaProperies + " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";

					if (currency != null)
					{
						areaProperies = areaProperies + " office:currency=\"" + Util.EncodeEscapeCharacters(currency) + "\"";
					}
				}
				else if (type == VariableValueType.Date)
				{
					// Date and time text is copied as stored, only escaped, with no reformatting.
					areaProperies = areaProperies + " office:date-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Time)
				{
					areaProperies = areaProperies + " office:time-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Boolean)
				{
					areaProperies = areaProperies + " office:boolean-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else
				{
					// String, and any type not matched above, is written as office:string-value.
					areaProperies = areaProperies + " office:string-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
			}

			if (formula != null)
			{
				areaProperies = areaProperies + " text:formula=\"" + Util.EncodeEscapeCharacters(formula) + "\"";
			}

			// display is always written, even when it is the default Value.
			areaProperies = areaProperies + " text:display=\"" + EnumUtil.ParseDisplayType(displayType) + "\"";

			if (style != null)
			{
				areaProperies = areaProperies + " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			string
			xml = "<text:expression" + areaProperies + ">";

			// The value is written both as an attribute and as element text; with a null value the
			// element has no attribute value and empty content.
			if (val != null)
			{
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:expression>";

			return xml;
		}
		
		public VariableValueType Type
		{
			get { return type; }
			set { type = value; }
		}

		public DisplayType DisplayType
		{
			get { return displayType; }
			set { displayType = value; }
		}

		public string Formula
		{
			get { return formula; }
			set { formula = value; }
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
