/*
 * Models one form:property entry: a named setting with a typed value kept as text. Read takes the
 * property name and the value type, and takes a single value string from whichever office value
 * attribute is present. It then moves the reader to the property's end. ToString chooses the
 * attribute to write from the value type, not from where the value was read, and Clone copies the
 * three fields. FormattedText creates these while reading its properties block and writes them
 * back inside that block.
 */
using System;
#pragma warning disable CS1591
namespace Independentsoft.Office.Odf.Forms
{
	public class FormProperty
	{
		string name = null;
		/// <summary>
		/// None means no office:value-type was read or set; ToString then leaves out the value-type
		/// attribute.
		/// </summary>
		FormPropertyValueType valueType = FormPropertyValueType.None;
		/// <summary>
		/// Holds the value as raw text; nothing here parses it as a number, date or boolean.
		/// </summary>
		string _value = null;

		public FormProperty()
		{
		}

		internal FormProperty(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			string controlLocalName = "property";
			string controlNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

			name = reader.xmlTextReader.GetAttribute("property-name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

			string numberValue = reader.xmlTextReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string currencyValue = reader.xmlTextReader.GetAttribute("currency", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string dateValue = reader.xmlTextReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string timeValue = reader.xmlTextReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string booleanValue = reader.xmlTextReader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string stringValue = reader.xmlTextReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			// The first non-null attribute in this order wins: value, currency, date-value,
			// time-value, boolean-value, string-value. For example, an element carrying both
			// office:value="3" and office:string-value="x" keeps "3" and drops "x".
			if (numberValue != null)
			{
				_value = numberValue;
			}
			else
			{
				if (currencyValue != null)
				{
					_value = currencyValue;
				}
				else
				{
					if (dateValue != null)
					{
						_value = dateValue;
					}
					else
					{
						if (timeValue != null)
						{
							_value = timeValue;
						}
						else
						{
							if (booleanValue != null)
							{
								_value = booleanValue;
							}
							else
							{
								if (stringValue != null)
								{
									_value = stringValue;
								}
							}
						}
					}
				}
			}

			// Read separately from the value attributes, so the type and the attribute the value
			// came from are never checked against each other.
			string valueTypeString = reader.xmlTextReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			// An absent or empty value-type leaves the type at None.
			if (valueTypeString != null && valueTypeString.Length > 0)
			{
				this.valueType = Conversion.OdfConverter.ToFormPropertyValueType(valueTypeString);
			}

			// Moves to this property's end tag, or stays on a self-closing one, so the caller's
			// loop carries on with the next sibling.
			while (!reader.xmlTextReader.EOF)
			{
				if (reader.xmlTextReader.LocalName == controlLocalName && reader.xmlTextReader.NamespaceURI == controlNamespaceUri && (reader.xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.xmlTextReader.IsEmptyElement))
				{
					break;
				}

				reader.xmlTextReader.Read();
			}
		}

		public FormProperty Clone()
		{
			FormProperty item = new FormProperty();

			item.name = this.name;
			item.valueType = this.valueType;
			item._value = this._value;

			return item;
		}

		public override string ToString()
		{
			string attributes = "";

			if (name != null)
			{
				attributes = attributes + " form:property-name=\"" + Conversion.OdfConverter.ToXmlString(name) + "\"";
			}

			if (valueType != FormPropertyValueType.None)
			{
				attributes = attributes + " office:value-type=\"" + Conversion.OdfConverter.ToString(valueType) + "\"";
			}

			// Float and Percentage both write office:value. Any other type, None included, falls
			// through to office:string-value. So a property read from office:date-value with no
			// value-type is written back as office:string-value.
			if (valueType == FormPropertyValueType.Float || valueType == FormPropertyValueType.Percentage)
			{
				attributes = attributes + " office:value=\"" + Conversion.OdfConverter.ToXmlString(_value) + "\"";
			}
			else if (valueType == FormPropertyValueType.Currency)
			{
				attributes = attributes + " office:currency=\"" + Conversion.OdfConverter.ToXmlString(_value) + "\"";
			}
			else if (valueType == FormPropertyValueType.Date)
			{
				attributes = attributes + " office:date-value=\"" + Conversion.OdfConverter.ToXmlString(_value) + "\"";
			}
			else if (valueType == FormPropertyValueType.Time)
			{
				attributes = attributes + " office:time-value=\"" + Conversion.OdfConverter.ToXmlString(_value) + "\"";
			}
			else if (valueType == FormPropertyValueType.Boolean)
			{
				attributes = attributes + " office:boolean-value=\"" + Conversion.OdfConverter.ToXmlString(_value) + "\"";
			}
			else
			{
				attributes = attributes + " office:string-value=\"" + Conversion.OdfConverter.ToXmlString(_value) + "\"";
			}

			string xml = "<form:property " + attributes + ">" + "</form:property>";

			return xml;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public FormPropertyValueType ValueType
		{
			get
			{
				return valueType;
			}
			set
			{
				valueType = value;
			}
		}

		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}
	}
}
#pragma warning restore CS1591
