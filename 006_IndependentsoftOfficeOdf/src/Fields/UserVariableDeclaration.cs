/*
 * Holds one user variable declaration, reads it from an OpenDocument text:user-field-decl element
 * and writes it back as XML. The internal constructor runs Parse, which reads the name, formula,
 * value type and one value from the element's attributes, then moves the reader to the end of the
 * element. ToString rebuilds a self-closing element and picks the value attribute from the current
 * Type. Clone copies all five fields into a new instance, currency included.
 */
using System;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Independentsoft.Office.Odf.Tracking;

namespace Independentsoft.Office.Odf.Fields
{
	/// <summary>Represents a tfield that is used to declare a user variable.</summary>	
	public class UserVariableDeclaration
	{
		string name;
		string formula;
		/// <summary>
		/// Stays String when the element has no value-type attribute or an empty one.
		/// </summary>
		VariableValueType type = VariableValueType.String;
		string val;
		string currency;

		/// <summary>Initializes a new instance of the UserVariableDeclaration class.</summary>		
		public UserVariableDeclaration()
		{

		}

		internal UserVariableDeclaration(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "user-field-decl";

			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			formula = reader.XmlReader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// The value attributes are checked in this order and the first non-null one wins, so
			// an element with both office:value and office:currency keeps office:value as val.
			string value = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string date = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string time = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string boolean = reader.XmlReader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string stringValue = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string currency = reader.XmlReader.GetAttribute("currency", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			if (value != null)
			{
				val = value;
			}
			else if (date != null)
			{
				val = date;
			}
			else if (time != null)
			{
				val = time;
			}
			else if (boolean != null)
			{
				val = boolean;
			}
			else if (stringValue != null)
			{
				val = stringValue;
			}
			else if (currency != null)
			{
				val = currency;
			}

			// The local currency shadows the field, so the field has to be assigned through this;
			// it is set even when val came from another attribute.
			this.currency = currency;

			string valueType = reader.XmlReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

			if (valueType != null && valueType.Length > 0)
			{
				type = EnumUtil.ParseVariableValueType(valueType);
			}

			// With no value attribute at all, the element's text content becomes the value.
			if (val == null)
			{
				val = reader.ReadString();
			}

			while (true)
			{
				// A self-closing element has no end tag, so IsEmptyElement also ends the loop;
				// otherwise the reader advances node by node until the matching text-namespace end
				// tag.
				if (reader.XmlReader.LocalName == endName &&
				reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" &&
				(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>Returns a copy of this UserVariableDeclaration object.</summary>
		public UserVariableDeclaration Clone()
		{
			UserVariableDeclaration userVariableDeclaration = new UserVariableDeclaration();

			userVariableDeclaration.formula = formula;
			userVariableDeclaration.name = name;
			userVariableDeclaration.type = type;
			userVariableDeclaration.val = val;
			userVariableDeclaration.currency = currency;

			return userVariableDeclaration;
		}

		/// <summary>Returns this UserVariableDeclaration object in string format.</summary>
		public override string ToString()
		{
			// Without a name nothing is written, not even an empty element.
			if (name == null || name.Length == 0)
			{
				return "";
			}

			string str = "";

			if (name != null)
			{
				str += " text:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// value-type is always written, so a declaration with no value still records its type.
			str += " office:value-type=\"" + EnumUtil.ParseVariableValueType(type) + "\"";

			if (val != null)
			{
				// Float, Percentage and Currency all store val in office:value; only Currency also
				// adds office:currency.
				if (type == VariableValueType.Float)
				{
					str += " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Percentage)
				{
					str += " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Currency)
				{
					str += " office:value=\"" + Util.EncodeEscapeCharacters(val) + "\"";

					if (currency != null)
					{
						str += " office:currency=\"" + Util.EncodeEscapeCharacters(currency) + "\"";
					}
				}
				else if (type == VariableValueType.Date)
				{
					str += " office:date-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Time)
				{
					str += " office:time-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else if (type == VariableValueType.Boolean)
				{
					str += " office:boolean-value=\"" + Util.EncodeEscapeCharacters(val) + "\"";
				}
				else
				{
					// String, and any type not matched above, goes to office:string-value and uses
					// the encoder that also handles special characters.
					str += " office:string-value=\"" + Util.EncodeEscapeCharactersWithSpecialCharacters(val) + "\"";
				}
			}

			if (formula != null)
			{
				str += " text:formula=\"" + Util.EncodeEscapeCharacters(formula) + "\"";
			}

			// For example, name "x" and formula "y" with a null val give the text:name,
			// office:value-type and text:formula attributes, in that order, inside one
			// self-closing element.
			return "<text:user-field-decl" + str + "/>";
		}

		/// <summary>Gets or sets the name of the variable being declared.</summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>Gets or sets the formula associated with the value.</summary>
		public string Formula
		{
			get { return formula; }
			set { formula = value; }
		}

		/// <summary>Gets or sets the type of the value that is stored in this user-field-decl element.</summary>
		public VariableValueType Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>Gets or sets the value that is stored in this user-field-decl element.</summary>
		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
