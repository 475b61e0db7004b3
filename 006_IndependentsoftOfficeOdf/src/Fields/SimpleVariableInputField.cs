/*
 * Reads an ODF text:variable-input element into private fields and writes those fields back out as
 * XML text. The internal constructor runs Parse on a reader that sits on the element's start tag.
 * Parse collects the attributes, takes the element text as the value only when no value attribute
 * exists, and then moves the reader to the element's end. ToString rebuilds the element from the
 * same fields and picks the value attribute from Type, while Clone copies every field into a new
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class SimpleVariableInputField : Field
	{
		private string name;
		/// <summary>
		/// These defaults apply when the value-type or display attribute is missing or empty, and
		/// to instances built with the public constructor.
		/// </summary>
		private VariableValueType type = VariableValueType.String;
		private DisplayType displayType = DisplayType.Value;
		private string formula;
		private string style;
		/// <summary>
		/// Holds the value text for every value type, and ToString decides which office attribute
		/// receives it.
		/// </summary>
		private string val;
		/// <summary>
		/// Holds the raw office:currency attribute, which only Parse and Clone set.
		/// </summary>
		private string currency;

		public SimpleVariableInputField()
		{
		}

		/// <summary>
		/// Parses at once, so the reader must already sit on the start tag, because GetAttribute
		/// reads the attributes of the current node.
		/// </summary>
		internal SimpleVariableInputField(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "variable-input";

			this.name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			this.formula = reader.XmlReader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			this.style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// Every candidate value attribute is read first, so the chain below can pick one by a
			// fixed priority.
			String valueString = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String dateValueString = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String timeValueString = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String booleanValueString = reader.XmlReader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String stringValueString = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String currencyValueString = reader.XmlReader.GetAttribute("currency", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			// The first non-null attribute wins, in the order value, date-value, time-value,
			// boolean-value, string-value, currency; with office:value="3" and
			// office:string-value="x", val becomes "3".
			if (valueString != null)
			{
				val = valueString;
			}
			else if (dateValueString != null)
			{
				val = dateValueString;
			}
			else if (timeValueString != null)
			{
				this.val = timeValueString;
			}
			else if (booleanValueString != null)
			{
				this.val = booleanValueString;
			}
			else if (stringValueString != null)
			{
				this.val = stringValueString;
			}
			else if (currencyValueString != null)
			{
				this.val = currencyValueString;
			}

			// Kept apart from val whichever attribute supplied the value, so ToString can write it
			// back for the Currency type.
			this.currency = currencyValueString;

			String displayTypeString = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// An empty attribute counts as a missing one and keeps the default.
			if (displayTypeString != null && displayTypeString.Length > 0)
			{
				displayType = EnumUtil.ParseDisplayType(displayTypeString);
			}

			String valueTypeString = reader.XmlReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			if (valueTypeString != null && valueTypeString.Length > 0)
			{
				type = EnumUtil.ParseVariableValueType(valueTypeString);
			}

			// The element's text content becomes the value only when no value attribute was found.
			if (val == null)
			{
				this.val = reader.ReadString();
			}

			// Advances until the reader stands on this element's end tag, or on its own start tag
			// when it is self-closing, so the caller resumes after the field and any child nodes
			// are skipped.
			while (true)
			{
				if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// This field has no child content, so each call returns a new empty list.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SimpleVariableInputField Clone()
		{
			SimpleVariableInputField simpleVariableInputField = new SimpleVariableInputField();
			simpleVariableInputField.displayType = displayType;
			simpleVariableInputField.formula = formula;
			simpleVariableInputField.name = name;
			simpleVariableInputField.style = style;
			simpleVariableInputField.type = type;
			simpleVariableInputField.val = val;
			simpleVariableInputField.currency = currency;

			return simpleVariableInputField;
		}

		/// <summary>
		/// Lets code that holds a Field reference copy this instance without losing its concrete
		/// type.
		/// </summary>
		internal override Field CloneField()
		{
			return Clone();
		}

		public override String ToString()
		{
			String attributes = "";

			// The name attribute is always emitted and is empty when name is null.
			attributes += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "") + "\"";

			attributes += " office:value-type=\"" + EnumUtil.ParseVariableValueType(type) + "\"";

			// The value goes into the attribute that matches its type. Float, Percentage and Currency
			// share office:value, and all other types, String included, go to office:string-value.
			if (val != null)
			{
				if (type == VariableValueType.Float)
				{
					attributes += " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Percentage)
				{
					attributes += " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Currency)
				{
					attributes += " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";

					// The currency code goes out only for the Currency type, so a parsed currency
					// is dropped if Type is changed to anything else.
					if (currency != null)
					{
						attributes += " office:currency=\"" + Util.EncodeEscapeCharacters(currency) + "\"";
					}
				}
				else if (type == VariableValueType.Date)
				{
					attributes += " office:date-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Time)
				{
					attributes += " office:time-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Boolean)
				{
					attributes += " office:boolean-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else
				{
					attributes += " office:string-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
			}

			if (formula != null)
			{
				attributes += " text:formula=\"" + Util.EncodeEscapeCharacters(formula) + "\"";
			}

			attributes += " text:display=\"" + EnumUtil.ParseDisplayType(displayType) + "\"";

			if (style != null)
			{
				attributes += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			// The element is never self-closed, and it always gets an explicit end tag even when
			// its content is empty.
			String element = "<text:variable-input" + attributes + ">";
			
			// The body repeats the value unless display is None; for example, Float with val
			// "12.5" gives office:value="12.5" and the body 12.5.
			if (this.val != null && displayType != DisplayType.None)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:variable-input>";

			return element;
		}

		public String Name
		{
			get { return name; }
			set { this.name = value; }
		}

		public VariableValueType Type
		{
			get { return type; }
			set { this.type = value; }
		}

		public DisplayType DisplayType
		{
			get { return displayType; }
			set { this.displayType = value; }
		}

		public String Formula
		{
			get { return formula; }
			set { this.formula = value; }
		}

		public String Style
		{
			get { return style; }
			set { this.style = value; }
		}

		public String Value
		{
			get { return val; }
			set { this.val = value; }
		}

	}
}
