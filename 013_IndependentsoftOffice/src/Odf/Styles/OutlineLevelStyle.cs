/*
 * Holds one text:outline-level-style entry of an OpenDocument outline style, with its numbering
 * attributes and the nested list-level and text property sets, and writes it back as XML. The
 * internal constructor reads the attributes from the reader's current element and then walks its
 * children. It hands style:text-properties and style:list-level-properties to those classes'
 * reader constructors and stops at the element's end. Integer attributes default to 0 and ToString
 * writes them only when above 0, so 0 acts as unset. Clone copies the scalar values and clones
 * both nested property objects.
 */
using System.Xml;
using Independentsoft.Office.Odf.Enums;

namespace Independentsoft.Office.Odf.Styles;

public class OutlineLevelStyle
{
    private int level;
        private int displayLevels;
        private int startValue;
        /// <summary>
        /// Both nested objects start non-null, so Clone and ToString can use them without checks
        /// even when the parsed element had no such child.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private ListLevelProperties listLevelProperties = new ListLevelProperties();
        private string name;
        private string numberFormat;
        private string prefixCharacter;
        private string suffixCharacter;

    public OutlineLevelStyle()
    {
    }

    internal OutlineLevelStyle(IOpenDocumentReader reader)
    {
        Parse(reader);
    }

    /// <summary>
    /// Attributes come from two namespaces: name, level, display-levels and start-value from the
    /// text namespace, and the numbering format, prefix and suffix from the style namespace;
    /// ToString writes them with the matching text: and style: prefixes.
    /// </summary>
    private void Parse(IOpenDocumentReader reader)
    {
        name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        prefixCharacter = reader.XmlReader.GetAttribute("num-prefix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        suffixCharacter = reader.XmlReader.GetAttribute("num-suffix", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string levels = reader.XmlReader.GetAttribute("level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        string numberDisplayLevels = reader.XmlReader.GetAttribute("display-levels", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        string start = reader.XmlReader.GetAttribute("start-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

        if (levels != null && levels.Length > 0)
        {
            level = Utility.ParseInt(levels);
        }

        if (numberDisplayLevels != null && numberDisplayLevels.Length > 0)
        {
            displayLevels = Utility.ParseInt(numberDisplayLevels);
        }

        if (start != null && start.Length > 0)
        {
            startValue = Utility.ParseInt(start);
        }

        // The loop tests the current node before reading, so the start tag itself is checked
        // first; if the element is self-closing, the end check matches at once and nothing is
        // read.
        while (true)
        {
            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
            {
                // A repeated child replaces the earlier one, so only the last of each kind is
                // kept; any other child element is passed over by the Read below.
                textProperties = new TextProperties(reader);
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list-level-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
            {
                listLevelProperties = new ListLevelProperties(reader);
            }

            // This end check comes after the child branches, so wherever a child constructor
            // leaves the reader, that position is tested for this element's end before advancing.
            if (reader.XmlReader.LocalName == "outline-level-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
            {
                break;
            }

            reader.XmlReader.Read();
        }
    }

    public OutlineLevelStyle Clone()
    {
        OutlineLevelStyle clone = new OutlineLevelStyle();
        clone.level = level;
        clone.displayLevels = displayLevels;
        clone.startValue = startValue;
        // Calls the nested objects' own Clone methods rather than assigning the same references.
        clone.listLevelProperties = listLevelProperties.Clone();
        clone.name = name;
        clone.prefixCharacter = prefixCharacter;
        clone.suffixCharacter = suffixCharacter;
        clone.numberFormat = numberFormat;
        clone.textProperties = textProperties.Clone();

        return clone;
    }

    public override string ToString()
    {
        string output = "";

        if (name != null)
        {
            output += " text:name=\"" + Utility.ConvertToXML(name) + "\"";
        }

        if (numberFormat != null)
        {
            output += " style:num-format=\"" + Utility.ConvertToXML(numberFormat) + "\"";
        }

        if (prefixCharacter != null)
        {
            output += " style:num-prefix=\"" + Utility.ConvertToXML(prefixCharacter) + "\"";
        }

        if (suffixCharacter != null)
        {
            output += " style:num-suffix=\"" + Utility.ConvertToXML(suffixCharacter) + "\"";
        }

        // A level of 0 or below is omitted; for example, level 2 with display-levels 0 yields only
        // text:level="2".
        if (level > 0)
        {
            output += " text:level=\"" + level.ToString() + "\"";
        }

        if (displayLevels > 0)
        {
            output += " text:display-levels=\"" + displayLevels.ToString() + "\"";
        }

        if (startValue > 0)
        {
            output += " text:start-value=\"" + startValue.ToString() + "\"";
        }

        // The opening tag stays open so the nested property elements can follow, with list-level
        // properties written before text properties.
        string xml = "<text:outline-level-style" + output + ">";


        string listLevelPropertiesString = listLevelProperties.ToString();
        // Each nested element is appended only when HasNoAttribute returns false for its
        // serialized text, so the check runs on the string rather than on the object.
        if (!(ListLevelProperties.HasNoAttribute(listLevelPropertiesString)))
        {
            xml += listLevelPropertiesString;
        }

        string textPropertiesString = textProperties.ToString();

        if (!(TextProperties.HasNoAttribute(textPropertiesString)))
        {
            xml += textPropertiesString;
        }

        // The closing tag is always written, even when neither nested element was appended.
        xml += "</text:outline-level-style>";

        return xml;
    }

    /// <summary>
    /// Get-only, so callers change the nested properties in place on the returned object.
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
