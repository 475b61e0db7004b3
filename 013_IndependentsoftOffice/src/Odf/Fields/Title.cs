/*
 * Holds a title field. Load reads the fixed flag and the element's text, then moves the reader
 * past the element, and ToString writes both back as a text:title element string; Clone and
 * CloneField return an equal, separate copy.
 */
namespace Independentsoft.Office.Odf.Fields
{
    public class Title : Field
	{
		private bool isFixed;
		private string value;

		public Title()
        {

        }

        internal Title(LoadContext context)
		{
            Load(context);
        }

        private void Load(LoadContext context)
        {
			// An absent or empty fixed attribute leaves isFixed false, which matches ToString
			// omitting text:fixed when it is false.
			string attr = context.reader.GetAttribute("fixed", namespaceUri);
			if(attr != null && attr.Length > 0)
			{
				isFixed = Util.ParseBoolean(attr);
			}

            value = context.ReadContentAsString();

            // Reads forward until the reader is on the title end tag or on an empty title element,
            // so parsing resumes after this field.
            while (true)
			{
				if(context.reader.LocalName == "title" && context.reader.NamespaceURI == namespaceUri)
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

        public Title Clone()
        {
            Title copy = new Title();
            copy.isFixed = isFixed;
            copy.value = value;

            return copy;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
		{
			string xmlString = "";

			if(isFixed)
			{
                xmlString += " text:fixed=\"true\"";
			}

			string result = "<text:title" + xmlString + ">";

            if (value != null)
			{
				result += Util.EscapeXml(value);
			}

			result += "</text:title>";

			return result;
		}

		public bool IsFixed
		{
			get{return isFixed;}
			set{isFixed = value;}
		}

		public string Value
		{
			get{return value;}
			set{this.value = value;}
		}
	}
}
