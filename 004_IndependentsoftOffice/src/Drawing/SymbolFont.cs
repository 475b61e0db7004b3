/*
 * Models the DrawingML sym element: a typeface, a panose string and two integer attributes,
 * charset and pitchFamily. int.MinValue marks an integer as unset, so Parse stores only the
 * numbers present in the markup and ToString writes only numbers above that sentinel. Parsing
 * reads everything from attributes, then skips ahead to the element's end.
 */
namespace Independentsoft.Office.Drawing
{
	public class SymbolFont
	{
		/// <summary>
		/// int.MinValue means there is no charset; setting SimilarCharacterSet back to int.MinValue
		/// removes the attribute from the output.
		/// </summary>
		private int similarCharacterSet = int.MinValue;
        private string panose;
        private int similarFontFamily = int.MinValue;
		private string typeface;

		public SymbolFont()
		{
		}

        internal SymbolFont(InternalXmlReader reader)
        {
            Parse(reader);
        }

        void Parse(InternalXmlReader reader)
        {
            string endElementName = "sym";

            panose = reader.XmlReader.GetAttribute("panose");
            typeface = reader.XmlReader.GetAttribute("typeface");

            string charset = reader.XmlReader.GetAttribute("charset");
            string pitchFamily = reader.XmlReader.GetAttribute("pitchFamily");

            // An absent or empty attribute keeps the sentinel. Text that is not an integer makes
            // int.Parse throw, so one malformed charset or pitchFamily aborts the whole parse. For
            // example, charset="2" stores 2, and ToString later writes charset="2".
            if (charset != null && charset.Length > 0)
            {
                similarCharacterSet = int.Parse(charset);
            }

            if (pitchFamily != null && pitchFamily.Length > 0)
            {
                similarFontFamily = int.Parse(pitchFamily);
            }

            // No children are kept; the loop only moves the reader to the closing sym tag, or
            // stops at once if the element is empty.
            while (true)
            {
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		public SymbolFont Clone()
        {
            SymbolFont symbolFont = new SymbolFont();
            symbolFont.similarCharacterSet = similarCharacterSet;
            symbolFont.panose = panose;
            symbolFont.similarFontFamily = similarFontFamily;
            symbolFont.typeface = typeface;
            return symbolFont; 
        }

		public override string ToString()
		{
            string xml = "";

            if (typeface != null)
            {
                xml += " typeface=\"" + Util.EncodeEscapeCharacters(typeface) + "\"";
            }
            
            if (panose != null)
            {
                xml += " panose=\"" + Util.EncodeEscapeCharacters(panose) + "\"";
            }
            
            if (similarFontFamily > int.MinValue)
            {
                xml += " pitchFamily=\"" + similarFontFamily.ToString() + "\"";
            }
            
            if (similarCharacterSet > int.MinValue)
            {
                xml += " charset=\"" + similarCharacterSet.ToString() + "\"";
            }

            return "<a:sym" + xml + "/>"; 
		}

		public int SimilarCharacterSet
		{
			get{return similarCharacterSet;}
			set{similarCharacterSet = value;}
		}

        public string Panose
		{
			get{return panose;}
			set{panose = value;}
		}

        public int SimilarFontFamily
		{
			get{return similarFontFamily;}
			set{similarFontFamily = value;}
		}

        public string Typeface
		{
			get{return typeface;}
			set{typeface = value;}
		}
	}
}
