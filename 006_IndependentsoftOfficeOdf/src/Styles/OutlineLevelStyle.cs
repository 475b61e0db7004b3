/*
 * Reads and writes one text:outline-level-style element, which holds the numbering settings for a
 * single outline level: number format, prefix, suffix, level, display levels and start value.
 * Parse takes a reader already on the element's start tag and reads its attributes into the
 * fields. It then walks forward, handing each style:text-properties or style:list-level-properties
 * child to that type's own reading constructor, until it reaches the element's closing tag.
 * ToString rebuilds the element as an XML string from the same fields and nested objects. Clone
 * makes a copy whose nested property objects are cloned rather than shared, and the public setters
 * let callers build or change a style before writing it.
 */
using System.Xml;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Access;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Represents an outline level style.
	/// </summary>
	public class OutlineLevelStyle
    {
        /// <summary>
        /// The string fields hold attribute text as read; each is null when its attribute is
        /// absent, and ToString then leaves that attribute out.
        /// </summary>
        private string name;
        private string numberFormat;
        private string numListFormat;
        /// <summary>
        /// Zero means the attribute was missing, empty or never set; ToString writes a zero level
        /// as 1 and omits display-levels and start-value when they are zero.
        /// </summary>
        private int level;
        private int displayLevels;
        private int startValue;

        private string prefixCharacter;
        private string suffixCharacter;

        /// <summary>
        /// Both are created up front, so the getters and ToString never see null, even for a style
        /// built with the public constructor; Parse replaces them only when the matching child
        /// element is found.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private ListLevelProperties listLevelProperties = new ListLevelProperties();

        /// <summary>
        /// Creates new outlineLevelStyle.
        /// </summary>
        public OutlineLevelStyle()
		{

		}

        /// <summary>
        /// Expects the reader on the outline-level-style start tag, because the attributes are read
        /// from the current node; Parse returns with the reader on the matching end tag, or still
        /// on the start tag if the element is self-closing.
        /// </summary>
        internal OutlineLevelStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Used only to recognise the closing tag that ends the loop below.
            string elementName  = "outline-level-style";
            string elementNS    = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            name = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // The attribute is read from the loext extension namespace, and ToString writes it
            // back under the loext prefix.
            numListFormat = reader.XmlReader.GetAttribute("num-list-format", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            prefixCharacter = reader.XmlReader.GetAttribute("num-prefix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            suffixCharacter = reader.XmlReader.GetAttribute("num-suffix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string levelValue = reader.XmlReader.GetAttribute("level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string displayLevelsValue = reader.XmlReader.GetAttribute("display-levels", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string startValueString = reader.XmlReader.GetAttribute("start-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Missing or empty values leave the integer at zero, which ToString treats as unset.
            if (levelValue != null && levelValue.Length > 0)
            {
                level = Util.ParseInteger(levelValue);
            }

            if (displayLevelsValue != null && displayLevelsValue.Length > 0)
            {
                displayLevels = Util.ParseInteger(displayLevelsValue);
            }

            if (startValueString != null && startValueString.Length > 0)
            {
                startValue = Util.ParseInteger(startValueString);
            }

            // Each pass checks the current node for a known child, then tests for the end of this
            // element before reading on.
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

                // The name and namespace test keeps end tags of the children from stopping the
                // loop, and the IsEmptyElement test lets a self-closing
                // <text:outline-level-style/>, which has no end tag, end it at once.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNS && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Nodes that are not recognised, such as whitespace, are passed over one per read.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone of object as OutlineLevelStyle</returns>
        public OutlineLevelStyle Clone()
        {
            // Strings are immutable, so copying their references is enough; the two property
            // objects are cloned so that edits on the copy do not reach the original.
            return new OutlineLevelStyle()
            {
                level = level,
                displayLevels = displayLevels,
                startValue = startValue,
                listLevelProperties = listLevelProperties.Clone(),
                name = name,
                prefixCharacter = prefixCharacter,
                suffixCharacter = suffixCharacter,
                numberFormat = numberFormat,
                numListFormat = numListFormat,
                textProperties = textProperties.Clone()
            };
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            // Attributes are appended in a fixed order. Null strings are left out, while empty
            // strings are still written as empty attributes, and all text goes through
            // Util.EncodeEscapeCharacters before it is quoted.
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " text:style-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (numberFormat != null)
            {
                attributes = attributes + " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
            }

            if (numListFormat != null)
            {
                attributes = attributes + " loext:num-list-format=\"" + Util.EncodeEscapeCharacters(numListFormat) + "\"";
            }

            if (prefixCharacter != null)
            {
                attributes = attributes + " style:num-prefix=\"" + Util.EncodeEscapeCharacters(prefixCharacter) + "\"";
            }

            if (suffixCharacter != null)
            {
                attributes = attributes + " style:num-suffix=\"" + Util.EncodeEscapeCharacters(suffixCharacter) + "\"";
            }          
            
            // level is always written, and a level of 0 or less becomes 1; for example, a new
            // OutlineLevelStyle whose Level was never set gives text:level="1".
            attributes = attributes + " text:level=\"" + (level > 0 ? level : 1).ToString() + "\"";

            // display-levels and start-value appear only when positive, so an explicit 0 cannot be
            // told apart from unset.
            if (displayLevels > 0)
            {
                attributes = attributes + " text:display-levels=\"" + displayLevels.ToString() + "\"";
            }

            if (startValue > 0)
            {
                attributes = attributes + " text:start-value=\"" + startValue.ToString() + "\"";
            }


            // The text, style and loext prefixes are written without xmlns declarations, so the
            // string depends on an enclosing element that declares them.
            string value = "<text:outline-level-style" + attributes + ">";

            string listLevelPropertiesValue = listLevelProperties.ToString();

            // A child is written when its present flag is set or when IsEmpty finds its text
            // non-empty; list level properties always come before text properties.
            if (listLevelProperties.present || !ListLevelProperties.IsEmpty(listLevelPropertiesValue))
            {
                value += listLevelPropertiesValue;            
            }

            string textPropertiesValue = textProperties.ToString();

            if (textProperties.present || !TextProperties.IsEmpty(textPropertiesValue))
            {
                value += textPropertiesValue;            
            }

            value += "</text:outline-level-style>";

            return value;
        }

        /// <summary>
        /// Gets text properties.
        /// </summary>
        public TextProperties TextProperties
        {
            // There is no setter; callers change the returned object in place.
            get
            {
                return textProperties;
            }
        }

        /// <summary>
        /// Gets list level properties.
        /// </summary>
        public ListLevelProperties ListLevelProperties
        {
            get
            {
                return listLevelProperties;
            }
        }

        /// <summary>
        /// Gets or sets the style name.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the number format.
        /// </summary>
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
	
        /// <summary>
        /// Gets or sets the prefix character.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the suffix character.
        /// </summary>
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
	

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        public int Level
        {
            get
            {
                return level;
            }
            // Stored as given; ToString writes 0 or a negative value as 1.
            set
            {
                level = value;
            }
        }
	
        /// <summary>
        /// Gets or sets the number of display levels.
        /// </summary>
        public int DisplayLevels
        {
            get
            {
                return displayLevels;
            }
            // Values of 0 or less are left out of ToString output.
            set
            {
                displayLevels = value;
            }
        }
	
        /// <summary>
        /// Gets or sets the start value.
        /// </summary>
        public int StartValue
        {
            get
            {
                return startValue;
            }
            // Values of 0 or less are left out of ToString output.
            set
            {
                startValue = value;
            }
        }
	
	}
}
