/*
 * Models a field that shows a user variable. Load reads the variable name, display mode, style and
 * shown text, then moves the reader past the element, and ToString writes them back as a
 * text:user-field-get element string. Clone and CloneField give an independent copy of all four
 * fields.
 */
namespace Independentsoft.Office.Odf.Fields
{
    public class UserVariableGetField : Field
	{
		private string name;
		private DisplayType displayType;
		private string style;
        private string displayValue;

		public UserVariableGetField()
        {

        }

        internal UserVariableGetField(LoadContext context)
		{
            Load(context);
        }

        private void Load(LoadContext context)
        {
			// Both values use the local name "name" and differ only by namespace: the text one
			// names the variable, and the other is written back as style:name.
			name = context.reader.GetAttribute("name", namespaceUri);
			style = context.reader.GetAttribute("name", odfNamespaceURN);

			// Without a non-empty display attribute, displayType keeps the enum's default value.
			string attr = context.reader.GetAttribute("display", namespaceUri);
			if(attr != null && attr.Length > 0)
			{
				displayType = EnumUtil.ParseDisplayType(attr);
			}

            displayValue = context.ReadContentAsString();

            while (true)
			{
				if(context.reader.LocalName == "user-field-get" && context.reader.NamespaceURI == namespaceUri)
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

        public UserVariableGetField Clone()
        {
            UserVariableGetField copy = new UserVariableGetField();
            copy.displayType = displayType;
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
            // text:display is always written, so even an unset display type is serialized through
            // GetDisplayTypeString.
            xmlString += " text:display=\"" + EnumUtil.GetDisplayTypeString(displayType) + "\"";

            if (style != null)
			{
				xmlString += " style:name=\"" + Util.EscapeXml(style) + "\"";
			}

			// Attributes appear as name, display, style, and the element always has a closing tag,
			// even with no text.
			string value = "<text:user-field-get" + xmlString + ">";

			if(displayValue != null)
			{
				value += Util.EscapeXml(displayValue);
			}

			value += "</text:user-field-get>";

			return value;
		}

		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		public DisplayType DisplayType
		{
			get{return displayType;}
			set{displayType = value;}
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
