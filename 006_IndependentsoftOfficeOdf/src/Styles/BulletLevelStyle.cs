/*
 * Represents one text:list-level-style-bullet entry of a list style: the level, the bullet
 * character, the number prefix and suffix, and nested list-level and text properties. Parse reads
 * the attributes and the two known property children. ToString writes them back, filling in
 * defaults so the output always carries a level and a single bullet character. The explicit
 * IListStyleContent.Clone forwards to the typed Clone, so callers holding the interface still get
 * a full copy.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class BulletLevelStyle : IListStyleContent
    {
        private string name;
        private int level;
        private string bulletCharacter;
        private string prefixCharacter;
        private string suffixCharacter;
        private string numListFormat;
        /// <summary>
        /// Both property objects start as empty instances so ToString can query them without null
        /// checks. Parse replaces them when the element has the matching children.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private ListLevelProperties listLevelProperties = new ListLevelProperties();

        public BulletLevelStyle()
        {
        }

        public BulletLevelStyle(string name)
        {
            this.name = name;
        }

        internal BulletLevelStyle(InternalXmlReader reader)
        {
            Parse(reader);

        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "list-level-style-bullet";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            name = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            bulletCharacter = reader.XmlReader.GetAttribute("bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            prefixCharacter = reader.XmlReader.GetAttribute("num-prefix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            suffixCharacter = reader.XmlReader.GetAttribute("num-suffix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // num-list-format is read from the loext namespace and is written back with the loext
            // prefix.
            numListFormat = reader.XmlReader.GetAttribute("num-list-format", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

            string levelValue = reader.XmlReader.GetAttribute("level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An absent level leaves 0, which ToString writes as level 1.
            if (levelValue != null && levelValue.Length > 0)
            {
                level = Util.ParseInteger(levelValue);
            }

            // Reads forward until the element's end tag, or stops at once on a self-closing
            // element, replacing a property object for each matching child. Other children are
            // skipped.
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

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public BulletLevelStyle Clone()
        {
            BulletLevelStyle bulletLevelStyle = new BulletLevelStyle();
            bulletLevelStyle.bulletCharacter = bulletCharacter;
            bulletLevelStyle.level = level;
            bulletLevelStyle.listLevelProperties = listLevelProperties.Clone();
            bulletLevelStyle.name = name;
            bulletLevelStyle.prefixCharacter = prefixCharacter;
            bulletLevelStyle.suffixCharacter = suffixCharacter;
            bulletLevelStyle.numListFormat = numListFormat;
            bulletLevelStyle.textProperties = textProperties.Clone();

            return bulletLevelStyle;
        }

        IListStyleContent IListStyleContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string value = "";

            // Levels of 0 or below are written as 1, so a new BulletLevelStyle with no level set
            // still produces text:level="1".
            value += " text:level=\"" + (level > 0 ? level : 1).ToString() + "\"";

            if (name != null)
            {
                value += " text:style-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }
            if (prefixCharacter != null)
            {
                value += " style:num-prefix=\"" + Util.EncodeEscapeCharacters(prefixCharacter) + "\"";
            }
            if (suffixCharacter != null)
            {
                value += " style:num-suffix=\"" + Util.EncodeEscapeCharacters(suffixCharacter) + "\"";
            }
            if (numListFormat != null)
            {
                value += " loext:num-list-format=\"" + Util.EncodeEscapeCharacters(numListFormat) + "\"";
            }

            // A null or empty bullet falls back to "•".
            string character = bulletCharacter != null && bulletCharacter.Length > 0 ? bulletCharacter : "•";

            // Keeps a single character: two UTF-16 units when the first is a high surrogate
            // followed by another unit, so a surrogate-pair bullet stays whole, and one unit
            // otherwise. For example, "->" is written as "-".
            int length = char.IsHighSurrogate(character[0]) && character.Length > 1 ? 2 : 1;

            if (character.Length > length)
            {
                character = character.Substring(0, length);
            }

            value += " text:bullet-char=\"" + Util.EncodeEscapeCharacters(character) + "\"";

            string result = "<text:list-level-style-bullet" + value + ">";

            string listLevelPropertiesValue = listLevelProperties.ToString();
            
            // List-level properties are written before text properties. Each is included when
            // flagged present or when its IsEmpty check says the markup is not empty.
            if (listLevelProperties.present || !ListLevelProperties.IsEmpty(listLevelPropertiesValue))
            {
                result += listLevelPropertiesValue;
            }

            string textPropertiesValue = textProperties.ToString();

            if (textProperties.present || !TextProperties.IsEmpty(textPropertiesValue))
            {
                result += textPropertiesValue;
            }

            result += "</text:list-level-style-bullet>";

            return result;
        }

        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

        public ListLevelProperties ListLevelProperties
        {
            get { return listLevelProperties; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string PrefixCharacter
        {
            get { return prefixCharacter; }
            set { prefixCharacter = value; }
        }

        public string SuffixCharacter
        {
            get { return suffixCharacter; }
            set { suffixCharacter = value; }
        }

        public string BulletCharacter
        {
            get { return bulletCharacter; }
            set { bulletCharacter = value; }
        }

        /// <summary>
        /// Not range-checked here. Values below 1 are corrected only on output.
        /// </summary>
        public int Level
        {
            get { return level; }
            set { level = value; }
        }
    }
}
