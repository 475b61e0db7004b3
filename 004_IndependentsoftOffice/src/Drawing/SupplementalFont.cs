/*
 * Represents a DrawingML font element carrying a script and a typeface plus an optional extension
 * list. Parsing reads both attributes off the start element, then scans child nodes for an extLst
 * until the matching end tag. Clone copies the strings and clones the extension list. ToString
 * emits a self-closing element unless an extension list has to be nested inside it.
 */
namespace Independentsoft.Office.Drawing
{
	public class SupplementalFont
	{
		private string script;
        private string typeface;
        private ExtensionList extensionList;

		public SupplementalFont()
		{
		}

        internal SupplementalFont(InternalXmlReader reader)
        {
            Parse(reader);
        }

        void Parse(InternalXmlReader reader)
        {
            string endElementName = "font";

            // The attributes are read before the loop moves the reader, while it still sits on the
            // font start element. A missing attribute leaves its field null, which ToString treats
            // as an attribute to omit.
            script = reader.XmlReader.GetAttribute("script");
            typeface = reader.XmlReader.GetAttribute("typeface");

            while (true)
            {
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                   extensionList = new ExtensionList(reader);
                }

                // Only a font element in the DrawingML namespace ends the loop: either its end
                // tag, or the start tag itself when the element is empty.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SupplementalFont Clone()
        {
            SupplementalFont supplementalFont = new SupplementalFont();
            supplementalFont.script = script;
            supplementalFont.typeface = typeface;

            if (extensionList != null)
            {
                supplementalFont.extensionList = extensionList.Clone();
            }

            return supplementalFont;
        }

		public override string ToString()
		{
			string xml = "";

            // Null fields are left out; values that are set pass through
            // Util.EncodeEscapeCharacters before they go between the quotes.
            if (script != null)
            {
                xml += " script=\"" + Util.EncodeEscapeCharacters(script) + "\"";
            }

            if (typeface != null)
            {
                xml += " typeface=\"" + Util.EncodeEscapeCharacters(typeface) + "\"";
            }

			string finalXml;

            if (extensionList != null)
            {
                finalXml = "<a:font" + xml + ">" + extensionList.ToXml("a:extLst") + "</a:font>";
            }
            else
            {
                finalXml = "<a:font" + xml + "/>";
            }

			return finalXml;           
		}

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

		public string Script
		{
			get{return script;}
			set{script = value;}
		}

		public string Typeface
		{
			get{return typeface;}
			set{typeface = value;}
		}
	}
}
