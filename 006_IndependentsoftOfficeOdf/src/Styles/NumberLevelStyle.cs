/*
 * Models one text:list-level-style-number element of an ODF list style. It holds the number format
 * and letter sync, prefix and suffix, level, display-levels count, start value, two extension
 * attributes, and nested text and list-level properties. Parse reads the attributes from the
 * current element, then walks its children to the end tag. Clone makes a deep copy, also reachable
 * through IListStyleContent, and ToString writes the element back, omitting numbers that are
 * unset.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public class NumberLevelStyle : IListStyleContent
    {
        /// <summary>
        /// Comes from text:style-name rather than style:name.
        /// </summary>
        private string name;
        private string numberFormat;
        /// <summary>
        /// numLetterSync, numListFormat and isLegal are kept as raw strings, so their text passes
        /// through unchanged; the last two use the loext namespace.
        /// </summary>
        private string numLetterSync;
        private string numListFormat;
        private string isLegal;
		/// <summary>
		/// Zero means unset for all three numbers; ToString then writes level as 1 and leaves the
		/// other two out.
		/// </summary>
		private int level = 0;
		private int displayLevels = 0;
		private int startValue = 0;
        private string prefixCharacter;
        private string suffixCharacter;

        /// <summary>
        /// Both property objects start non-null, have no setter, and are replaced only by parsed
        /// ones, so Clone and ToString call into them without null checks.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private ListLevelProperties listLevelProperties = new ListLevelProperties();

        public NumberLevelStyle()
        {
        }

        /// <summary>
        /// Creates a level that carries only a style name; all three numbers stay at zero.
        /// </summary>
        public NumberLevelStyle(string name)
        {
			this.name = name;
		}

		/// <summary>
		/// The reader must stand on the list-level-style-number start element, because the
		/// attributes are read from the current node.
		/// </summary>
		internal NumberLevelStyle(InternalXmlReader reader)
        {                   
            Parse(reader);
        }

        /// <summary>
        /// Reads all attribute values first. The whole-number ones go through Util.ParseInteger
        /// only when present and non-empty, so a missing one keeps its zero.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
			string elementName = "list-level-style-number";
			string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            name = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			numLetterSync = reader.XmlReader.GetAttribute("num-letter-sync", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			numListFormat = reader.XmlReader.GetAttribute("num-list-format", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			isLegal = reader.XmlReader.GetAttribute("is-legal", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			prefixCharacter = reader.XmlReader.GetAttribute("num-prefix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			suffixCharacter = reader.XmlReader.GetAttribute("num-suffix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string levelValue = reader.XmlReader.GetAttribute("level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string displayLevelsValue = reader.XmlReader.GetAttribute("display-levels", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string startValueValue = reader.XmlReader.GetAttribute("start-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (levelValue != null && levelValue.Length > 0)
			{
				level = Util.ParseInteger(levelValue);
			}

			if (displayLevelsValue != null && displayLevelsValue.Length > 0)
			{
				displayLevels = Util.ParseInteger(displayLevelsValue);
			}

			if (startValueValue != null && startValueValue.Length > 0)
			{
				startValue = Util.ParseInteger(startValueValue);
			}

			// Walks nodes until the element's end tag, or stops at once for an empty element. A
			// text-properties or list-level-properties child replaces the default object, and
			// other children are skipped.
			while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-level-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    listLevelProperties = new ListLevelProperties(reader);
                }                   
				if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
				{
					break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies every field and clones both property objects, so changing the copy's properties
        /// leaves this instance alone.
        /// </summary>
        public NumberLevelStyle Clone()
        {
			NumberLevelStyle numberLevelStyle = new NumberLevelStyle();
			numberLevelStyle.displayLevels = displayLevels;
			numberLevelStyle.level = level;
			numberLevelStyle.listLevelProperties = listLevelProperties.Clone();
			numberLevelStyle.name = name;
			numberLevelStyle.numberFormat = numberFormat;
            numberLevelStyle.numLetterSync = numLetterSync;
            numberLevelStyle.numListFormat = numListFormat;
            numberLevelStyle.isLegal = isLegal;
			numberLevelStyle.prefixCharacter = prefixCharacter;
			numberLevelStyle.startValue = startValue;
			numberLevelStyle.suffixCharacter = suffixCharacter;
			numberLevelStyle.textProperties = textProperties.Clone();

			return numberLevelStyle;
        }

        /// <summary>
        /// Lets a caller holding only the IListStyleContent interface get the same deep copy.
        /// </summary>
        IListStyleContent IListStyleContent.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string str = "";

			if (name != null)
			{
				str += " text:style-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// Level is always written: 0 or any negative value becomes 1, so new
			// NumberLevelStyle() yields text:level="1".
			str += " text:level=\"" + (level > 0 ? level : 1).ToString() + "\"";

			if (prefixCharacter != null)
			{
				str += " style:num-prefix=\"" + Util.EncodeEscapeCharacters(prefixCharacter) + "\"";
			}

			if (suffixCharacter != null)
			{
				str += " style:num-suffix=\"" + Util.EncodeEscapeCharacters(suffixCharacter) + "\"";
			}

            if (numberFormat != null)
            {
                str += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
            }

            if (numLetterSync != null)
            {
                str += " style:num-letter-sync=\"" + Util.EncodeEscapeCharacters(numLetterSync) + "\"";
            }

            if (numListFormat != null)
            {
                str += " loext:num-list-format=\"" + Util.EncodeEscapeCharacters(numListFormat) + "\"";
            }

            if (isLegal != null)
            {
                str += " loext:is-legal=\"" + Util.EncodeEscapeCharacters(isLegal) + "\"";
            }

            // Written only when positive: displayLevels 2 adds text:display-levels="2", while 0
            // adds nothing.
            if (displayLevels > 0)
			{
				str += " text:display-levels=\"" + displayLevels.ToString() + "\"";
			}

			if (startValue > 0)
			{
				str += " text:start-value=\"" + startValue.ToString() + "\"";
			}

			string nlss = "<text:list-level-style-number" + str + ">";

            // List-level properties are written before text properties. Each is emitted when its
            // present flag is set, or when its serialized form is not empty according to its
            // class's IsEmpty check.
            string lli = listLevelProperties.ToString();

            if (listLevelProperties.present || !ListLevelProperties.IsEmpty(lli))
		    {
			    nlss += lli;
            }

			string ti = textProperties.ToString();

			if (textProperties.present || !TextProperties.IsEmpty(ti))
			{
				nlss += ti;
			}

			nlss += "</text:list-level-style-number>";
			return nlss;            
        }
        
        /// <summary>
        /// Returns the live object; edit its settings in place.
        /// </summary>
        public TextProperties TextProperties 
        { 
            get 
			{ 
				return textProperties; 
			} 
        }

        public ListLevelProperties ListLevelProperties 
        { 
            get 
			{ 
				return listLevelProperties; 
			} 
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string PrefixCharacter
        {
            get 
			{ 
				return prefixCharacter; 
			}
            set 
			{ 
				prefixCharacter = value;
			}
        }

        public string SuffixCharacter
        {
            get 
			{ 
				return suffixCharacter; 
			}
            set 
			{ 
				suffixCharacter = value;
			}
        }

        public string NumberFormat
        {
            get 
			{ 
				return numberFormat; 
			}
            set 
			{ 
				numberFormat = value;
			}
        }

        public int Level
        {
            get 
			{ 
				return level; 
			}
            set 
			{ 
				level = value;
			}
        }

        public int DisplayLevels
        {
            get 
			{ 
				return displayLevels; 
			}
            set 
			{ 
				displayLevels = value;
			}
        }

        public int StartValue
        {
            get 
			{ 
				return startValue; 
			}
            set 
			{ 
				startValue = value;
			}
        }
    }
}
