/*
 * Models an input field for a user variable. Load reads the variable name, description, style and
 * text, then advances the reader past the element, and ToString rebuilds a text:user-field-input
 * element string from those values. Clone and CloneField produce a separate copy carrying all four
 * fields.
 */
namespace Independentsoft.Office.Odf.Fields
{
    public class UserVariableInputField : Field
	{
		private string name;
		private string description;
		private string style;
        private string displayValue;

		public UserVariableInputField()
        {

        }

        internal UserVariableInputField(LoadContext context)
		{
            Load(context);
        }

        private void Load(LoadContext context)
        {
			// Missing attributes stay null and ToString then omits them, so absent values
			// round-trip as absent.
			name = context.reader.GetAttribute("name", namespaceUri);
			description = context.reader.GetAttribute("description", namespaceUri);
			// Same local name as the variable name but read from the other namespace; ToString
			// writes it back as style:name.
			style = context.reader.GetAttribute("name", odfNamespaceURN);
            displayValue = context.ReadContentAsString();

            // Stops once the reader is on the user-field-input end tag, or on the element itself
            // if it is empty.
            while (true)
			{
				if(context.reader.LocalName == "user-field-input" && context.reader.NamespaceURI == namespaceUri)
				{
					if(context.reader.NodeType == System.Xml.XmlNodeType.EndElement || context.reader.IsEmptyElement)
					{
						break;
					}
				}

                context.reader.Read();
			}
        }

        public override System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        public UserVariableInputField Clone()
        {
            UserVariableInputField copy = new UserVariableInputField();
            copy.description = description;
            copy.name = name;
            copy.style = style;
            copy.displayValue = displayValue;

            return copy;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
		{
			string xmlString = "";

			if(name != null)
			{
				xmlString += " text:name=\"" + Util.EscapeXml(name) + "\"";
			}
			if(description != null)
			{
				xmlString += " text:description=\"" + Util.EscapeXml(description) + "\"";
			}
			if(style != null)
			{
				xmlString += " style:name=\"" + Util.EscapeXml(style) + "\"";
			}

			// Attributes go out as name, description, style; the text is escaped, and a null value
			// still yields an element with a closing tag.
			string value = "<text:user-field-input" + xmlString + ">";

			if(displayValue != null)
			{
				value += Util.EscapeXml(displayValue);
			}

			value += "</text:user-field-input>";

			return value;
		}

		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		public string Description
		{
			get{return description;}
			set{description = value;}
		}

		public string Style
		{
			get{return style;}
			set{style = value;}
		}

        public string Value
		{
			get{return displayValue;}
			set{displayValue = value;}
		}
	}
}
