/*
 * Holds a word-count field. Load reads its number format and shown text, then moves the reader
 * past the element, and ToString writes a text:word-count element string; Clone and CloneField
 * return a separate copy.
 */
namespace Independentsoft.Office.Odf.Fields
{
    public class WordCount : Field
	{
		private string numberFormat;
		private string value;

		public WordCount()
        {

        }

        internal WordCount(LoadContext context)
		{
            Load(context);
        }

        private void Load(LoadContext context)
        {
			// Read with the same namespace the other fields use for style names, and written back
			// as style:num-format.
			numberFormat = context.reader.GetAttribute("num-format", odfNamespaceURN);
            value = context.ReadContentAsString();

            // Reads on until the reader is on the word-count end tag or an empty word-count
            // element.
            while (true)
			{
				if(context.reader.LocalName == "word-count" && context.reader.NamespaceURI == namespaceUri)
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

        public WordCount Clone()
        {
            WordCount copy = new WordCount();
            copy.numberFormat = numberFormat;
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

			if(numberFormat != null)
			{
				xmlString += " style:num-format=\"" + Util.EscapeXml(numberFormat) + "\"";
			}

			// A null format or value is simply left out; format "1" with text "250" gives
			// <text:word-count style:num-format="1">250</text:word-count>.
			string result = "<text:word-count" + xmlString + ">";

            if (value != null)
			{
				result += Util.EscapeXml(value);
			}

			result += "</text:word-count>";

			return result;
		}

		public string NumberFormat
		{
			get{return numberFormat;}
			set{numberFormat = value;}
		}

		public string Value
		{
			get{return value;}
			set{this.value = value;}
		}
	}
}
