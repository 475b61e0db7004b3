/*
 * Reads and writes an ODF text:user-field-decl element, which declares a named user variable with
 * a value type, a value and an optional formula. Load takes the attributes from the reader in the
 * LoadContext, keeps the first value attribute it finds, falls back to the element's text, and
 * then moves the reader to the element's end. ToString writes the fields back as one self-closing
 * element, and Clone copies all four fields into a new instance.
 */
namespace Independentsoft.Office.Odf.Fields
{
    public class UserVariableDeclaration
	{
		private const string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
		private const string officeNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";

		private string name;
		private string formula;
		/// <summary>
		/// Stays String when the value-type attribute is missing or empty.
		/// </summary>
		private VariableValueType type = VariableValueType.String;
		private string displayValue;

		public UserVariableDeclaration()
        {

        }

        internal UserVariableDeclaration(LoadContext context)
		{
            Load(context);
        }

        private void Load(LoadContext context)
        {
			name = context.reader.GetAttribute("name", namespaceUri);
			formula = context.reader.GetAttribute("formula", namespaceUri);

			string stringValue = context.reader.GetAttribute("string-value", officeNamespaceUri);
			string numberValue = context.reader.GetAttribute("value", officeNamespaceUri);
			string timeValue = context.reader.GetAttribute("time-value", officeNamespaceUri);
			string dateValue = context.reader.GetAttribute("date-value", officeNamespaceUri);
			string booleanValue = context.reader.GetAttribute("boolean-value", officeNamespaceUri);
			string currencyValue = context.reader.GetAttribute("currency-value", officeNamespaceUri);

			// Value attributes are checked in a fixed order (string, number, time, date, boolean,
			// currency), whatever value-type says. For example, office:value="3" together with
			// office:string-value="x" gives "x".
			if(stringValue != null)
			{
				displayValue = stringValue;
			}
			else if(numberValue != null)
			{
				displayValue = numberValue;
			}
			else if(timeValue != null)
			{
				displayValue = timeValue;
			}
			else if(dateValue != null)
			{
				displayValue = dateValue;
			}
			else if(booleanValue != null)
			{
				displayValue = booleanValue;
			}
			else if(currencyValue != null)
			{
				displayValue = currencyValue;
			}

			string attr = context.reader.GetAttribute("value-type", officeNamespaceUri);
			if(attr != null && attr.Length > 0)
			{
				type = EnumUtil.ParseVariableValueType(attr);
			}

            // Element text is read only when no value attribute was present.
            if (displayValue == null)
			{
				displayValue = context.ReadContentAsString();
			}

            // Advances until the reader sits on this element's end tag, or on the element itself
            // if it is empty, so the caller resumes after the declaration. The current node is
            // tested before each Read.
            while (true)
			{
				if(context.reader.LocalName == "user-field-decl" && context.reader.NamespaceURI == namespaceUri)
				{
					if(context.reader.NodeType == System.Xml.XmlNodeType.EndElement || context.reader.IsEmptyElement)
					{
						break;
					}
				}

                context.reader.Read();
			}
        }

        public UserVariableDeclaration Clone()
        {
            // The copy starts from the parameterless constructor, and every field is then
            // overwritten, including the String default of type.
            UserVariableDeclaration copy = new UserVariableDeclaration();
            copy.formula = formula;
            copy.name = name;
            copy.type = type;
            copy.displayValue = displayValue;

            return copy;
        }

        public override string ToString()
		{
			string xmlString = "";

			if(name != null)
			{
				xmlString += " text:name=\"" + Util.EscapeXml(name) + "\"";
			}

            // Written even when the type was never set, so the output always carries a value type.
            xmlString += " office:value-type=\"" + EnumUtil.GetVariableValueTypeString(type) + "\"";

            if (displayValue != null)
			{
				// The type alone picks the output attribute. Percentage and any type not listed go
				// to office:value through EscapeXmlValue, and the rest go through EscapeXml.
				if(type == VariableValueType.String)
				{
					xmlString += " office:string-value=\"" + Util.EscapeXml(displayValue) + "\"";
				}
				else if(type == VariableValueType.Percentage)
				{
					xmlString += " office:value=\"" + Util.EscapeXmlValue(displayValue) + "\"";
				}
				else if(type == VariableValueType.Currency)
				{
					xmlString += " office:currency-value=\"" + Util.EscapeXml(displayValue) + "\"";
				}
				else if(type == VariableValueType.Date)
				{
                    xmlString += " office:date-value=\"" + Util.EscapeXml(displayValue) + "\"";
				}
				else if(type == VariableValueType.Time)
				{
					xmlString += " office:time-value=\"" + Util.EscapeXml(displayValue) + "\"";
				}
				else if(type == VariableValueType.Boolean)
				{
					xmlString += " office:boolean-value=\"" + Util.EscapeXml(displayValue) + "\"";
				}
                else
                {
                    xmlString += " office:value=\"" + Util.EscapeXmlValue(displayValue) + "\"";
                }
			}

			if(formula != null)
			{
				xmlString += " text:formula=\"" + Util.EscapeXml(formula) + "\"";
			}

            // No text content is written, so a value that Load read from the element's text comes
            // back as an attribute.
            return "<text:user-field-decl" + xmlString + "/>";
		}

		public string Name
		{
			get{return name;}
			set{name = value;}
		}

        public VariableValueType Type
		{
			get{return type;}
			set{type = value;}
		}

        /// <summary>
        /// Holds the raw string as read or set, with no parsing against Type.
        /// </summary>
        public string Value
		{
			get{return displayValue;}
			set{displayValue = value;}
		}

		public string Formula
		{
			get{return formula;}
			set{formula = value;}
		}
	}
}
