/*
 * Models an ODF text:list-level-style-image element, which is one image bullet level of a list
 * style, with a style name, a level number, an image link and two child property sets. Parse
 * copies the attributes, then collects text-properties and list-level-properties children until
 * the element ends. ToString writes them back with fixed xlink attributes, including only the
 * children that were present in the source or now hold values. Through IListStyleContent, Clone
 * returns this type's deep copy.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ImageLevelStyle : IListStyleContent
    {
        private string name;
        /// <summary>
        /// Zero when unset or not given; ToString writes any value below 1 as level 1.
        /// </summary>
        private int level;
        private string href;
        /// <summary>
        /// Both property objects start non-null and have only getters, so callers edit them in
        /// place. Parse may replace them with parsed instances.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private ListLevelProperties listLevelProperties = new ListLevelProperties();

        public ImageLevelStyle()
        {
        }

        public ImageLevelStyle(string name)
        {
            this.name = name;
        }

        internal ImageLevelStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "list-level-style-image";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Both name and href stay null when their attribute is missing, and an empty attribute
            // is kept as an empty string.
            name = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            href = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
            string levelValue = reader.XmlReader.GetAttribute("level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Only a non-empty level is passed to Util.ParseInteger; otherwise level stays 0.
            if (!string.IsNullOrEmpty(levelValue))
            {
                level = Util.ParseInteger(levelValue);
            }

            // Each child is handed the shared reader, and a later child of the same kind replaces
            // the earlier one. The loop ends on this element's end tag, or at once when the
            // element is self-closing.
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

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public ImageLevelStyle Clone()
        {
            ImageLevelStyle copy = new ImageLevelStyle();
            copy.level = level;
            copy.listLevelProperties = listLevelProperties.Clone();
            copy.name = name;
            copy.href = href;
            copy.textProperties = textProperties.Clone();

            return copy;
        }

        IListStyleContent IListStyleContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string imageLevelStyleValue = "";

            if (name != null)
            {
                imageLevelStyleValue += " text:style-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // The level is always written: level 0 or -2 gives text:level 1, and level 3 gives 3.
            imageLevelStyleValue += " text:level=\"" + (level > 0 ? level : 1).ToString() + "\"";

            // The type, show and actuate values are fixed and are written only together with href,
            // marking the image as embedded and loaded with the document.
            if (href != null)
            {
                imageLevelStyleValue += " xlink:href=\"" + Util.EncodeEscapeCharacters(href) + "\"";
                imageLevelStyleValue += " xlink:type=\"simple\"";
                imageLevelStyleValue += " xlink:show=\"embed\"";
                imageLevelStyleValue += " xlink:actuate=\"onLoad\"";
            }

            string stringValue = "<text:list-level-style-image" + imageLevelStyleValue + ">";

            // list-level-properties is written before text-properties, whatever their order in the
            // source. Each is included when its present flag is set or when its text isn't the
            // empty form.
            string listLevelPropertiesValue = listLevelProperties.ToString();
            if (listLevelProperties.present || !ListLevelProperties.IsEmpty(listLevelPropertiesValue))
            {
                stringValue += listLevelPropertiesValue;
            }

            string textPropertiesValue = textProperties.ToString();
            if (textProperties.present || !Styles.TextProperties.IsEmpty(textPropertiesValue))
            {
                stringValue += textPropertiesValue;
            }

            stringValue += "</text:list-level-style-image>";

            return stringValue;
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

        public string Href
        {
            get { return href; }
            set { href = value; }
        }

        public int Level
        {
            get { return level; }
            set { level = value; }
        }
    }
}
