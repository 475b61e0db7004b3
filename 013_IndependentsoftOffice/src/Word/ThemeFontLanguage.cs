using System.Xml;

namespace Independentsoft.Office.Word
{		
	/// <summary>
    /// A theme that includes font information as shall specify a language for each type of font (complex script (cs), East Asian (eastAsia), and Latin) to use as a default if none is set explicitly.
	/// </summary>
	public class ThemeFontLanguage
	{
        private string complexScriptLanguage;
        private string eastAsianLanguage;
        private string latinLanguage;

		public ThemeFontLanguage()
		{
		}

		internal ThemeFontLanguage(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// The attribute names differ from the property names: w:bidi fills ComplexScriptLanguage
        /// and w:val fills LatinLanguage. An absent attribute leaves its field null.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            complexScriptLanguage = reader.XmlReader.GetAttribute("bidi", Namespace.W);
            eastAsianLanguage = reader.XmlReader.GetAttribute("eastAsia", Namespace.W);
            latinLanguage = reader.XmlReader.GetAttribute("val", Namespace.W);

            // Advances to the end of w:themeFontLang, and stops at once when the element is empty.
            while (true)
            {
                if (reader.XmlReader.LocalName == "themeFontLang" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
		
		/// <summary>
		/// Gets or sets a Value specifying the language to be used for complex script text not somewhere within the document.
		/// </summary>
        public string ComplexScriptLanguage
		{		
			get { return complexScriptLanguage; }
			set { complexScriptLanguage = value; }
		}

		/// <summary>
        /// Gets or sets controls language eastAsian.
		/// </summary>
        public string EastAsianLanguage
		{		
            get { return eastAsianLanguage; }
            set { eastAsianLanguage = value; }
		}				
		
		/// <summary>
        /// Gets or sets Value specifying the language to be used for Latin (non-complex script and non-East Asian) text not somewhere within the document.
		/// </summary>
        public string LatinLanguage
		{		
            get { return latinLanguage; }
            set { latinLanguage = value; }
		}

        /// <summary>
        /// Creates a new copy of the ThemeFontLanguage.
        /// </summary>
        /// <returns>New copy of the ThemeFontLanguage</returns>
        public ThemeFontLanguage Clone()
        {						
            // Strings are immutable, so sharing the references keeps the copy independent of the
            // original.
            ThemeFontLanguage copy = new ThemeFontLanguage();
            copy.complexScriptLanguage = complexScriptLanguage;
            copy.eastAsianLanguage = eastAsianLanguage;
            copy.latinLanguage = latinLanguage;

            return copy;
        }

		/// <summary>
		/// Null properties are left out. Any other value, including an empty one, is escaped and
		/// written. The output order is val, eastAsia, bidi, which is the reverse of the order
		/// Parse reads them.
		/// </summary>
		public override string ToString()
		{		
			string str = "";

            if (latinLanguage != null)
            {
                str += " w:val=\"" + Util.EncodeEscapeCharacters(latinLanguage) + "\"";
            }

            if (eastAsianLanguage != null)
            {
                str += " w:eastAsia=\"" + Util.EncodeEscapeCharacters(eastAsianLanguage) + "\"";
            }

            if (complexScriptLanguage != null)
            {
                str += " w:bidi=\"" + Util.EncodeEscapeCharacters(complexScriptLanguage) + "\"";
            }

            return "<w:themeFontLang" + str + " />";
		}			
	}
}
