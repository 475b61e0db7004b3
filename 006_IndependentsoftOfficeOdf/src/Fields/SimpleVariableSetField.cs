/*
 * Reads an ODF text:variable-set element into private fields and writes those fields back out as
 * XML text. The internal constructor runs Parse on a reader positioned at the start tag. Parse
 * gathers the attributes, uses the element text as the value only when no value attribute is
 * present, and leaves the reader at the element's end. ToString rebuilds the element, choosing the
 * value attribute from Type and making sure numeric types carry office:value. Clone copies every
 * field, and the properties edit them between parsing and writing.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class SimpleVariableSetField : Field
	{
		private string name;
		/// <summary>
		/// These defaults hold when value-type or display is missing or empty, and for instances
		/// built with the public constructor.
		/// </summary>
		private VariableValueType type = VariableValueType.String;
		private DisplayType displayType = DisplayType.Value;
		private string formula;
		private string style;
		/// <summary>
		/// Holds the value as text whatever the type, and the attribute it is written to depends on
		/// Type.
		/// </summary>
		private string val;
		/// <summary>
		/// Holds the raw office:currency attribute, which only Parse and Clone set and which is
		/// written back only for the Currency type.
		/// </summary>
		private string currency;

		public SimpleVariableSetField()
		{
		}

		/// <summary>
		/// The reader must already be on the start tag, because the attributes are read from the
		/// current node.
		/// </summary>
		internal SimpleVariableSetField(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "variable-set";

			this.name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			this.formula = reader.XmlReader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			this.style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// All candidate value attributes are fetched up front so the chain below can choose
			// among them by priority.
			String valueString = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String dateValueString = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String timeValueString = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String booleanValueString = reader.XmlReader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String stringValueString = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			String currencyValueString = reader.XmlReader.GetAttribute("currency", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			// The first non-null attribute wins, in the order value, date-value, time-value,
			// boolean-value, string-value, currency; office:date-value alone with
			// office:boolean-value="true" yields the date text.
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

			// Stored whether or not it supplied val, so a Currency value can be written back with
			// its code.
			this.currency = currencyValueString;

			String valueTypeString = reader.XmlReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			// An empty value-type or display attribute keeps the current default rather than being
			// parsed.
			if (valueTypeString != null && valueTypeString.Length > 0)
			{
				type = EnumUtil.ParseVariableValueType(valueTypeString);
			}

			String displayTypeString = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (displayTypeString != null && displayTypeString.Length > 0)
			{
				displayType = EnumUtil.ParseDisplayType(displayTypeString);
			}

			// Falls back to the element's text content only when every value attribute was absent.
			if (val == null)
			{
				this.val = reader.ReadString();
			}

			// Steps forward until the reader is on this element's end tag, or on its own start tag
			// if it is self-closing, which skips any child nodes and leaves the caller after the
			// field.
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
		/// There are no child content elements, so each call returns a fresh empty list.
		/// </summary>
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// All fields, currency included, are copied into a new instance, and strings are shared
		/// because they are immutable.
		/// </summary>
		public SimpleVariableSetField Clone()
		{
			SimpleVariableSetField simpleVariableSetField = new SimpleVariableSetField();
			simpleVariableSetField.displayType = displayType;
			simpleVariableSetField.formula = formula;
			simpleVariableSetField.name = name;
			simpleVariableSetField.style = style;
			simpleVariableSetField.type = type;
			simpleVariableSetField.val = val;
			simpleVariableSetField.currency = currency;

			return simpleVariableSetField;
		}

		/// <summary>
		/// Gives code that works through Field references a copy that keeps the concrete type.
		/// </summary>
		internal override Field CloneField()
		{
			return Clone();
		}

		public override String ToString()
		{
			String attributes = "";

			// Always emitted, with an empty value when name is null.
			attributes += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "") + "\"";

			attributes += " office:value-type=\"" + EnumUtil.ParseVariableValueType(type) + "\"";

			// Float, Percentage and Currency write office:value, Currency also its office:currency
			// code; types that are not listed fall back to office:string-value.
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

			// Numeric types always carry office:value. If none was written above, it defaults to
			// "0", for example when the value is null.
			if (type == VariableValueType.Float || type == VariableValueType.Percentage || type == VariableValueType.Currency)
			{
				// The search text starts with a space and ends with '=', so it cannot match the
				// office:value-type attribute that is always present; Currency with a null val
				// gets office:value="0" but no office:currency.
				if (attributes.IndexOf(" office:value=" , StringComparison.Ordinal)<0)
				{
					attributes += " office:value=\"0\"";
				}
			}

			if (formula != null)
			{
				attributes += " text:formula=\"" + Util.EncodeEscapeCharacters(formula) + "\"";
			}

			// The display attribute is always written, as Value by default.
			attributes += " text:display=\"" + EnumUtil.ParseDisplayType(displayType) + "\"";

			if (style != null)
			{
				attributes += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			// Always written with a separate end tag, never self-closed.
			String element = "<text:variable-set" + attributes + ">";
			
			// Display None leaves the body empty; Float with a null val and display Value gives
			// office:value="0" and an empty body.
			if (this.val != null && displayType != DisplayType.None)
			{
				element += Util.EncodeEscapeCharacters(this.val);
			}

			element += "</text:variable-set>";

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

		/// <summary>
		/// Null means no value attribute is written for non-numeric types, and "0" is written for
		/// numeric ones.
		/// </summary>
		public String Value
		{
			get { return val; }
			set { this.val = value; }
		}

	}
}
