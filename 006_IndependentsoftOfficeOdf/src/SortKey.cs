/*
 * Models a text:sort-key element with a key and an optional ascending flag, read from an XML
 * reader or built in code and written back as a self-closing tag. The nullable flag records
 * whether the attribute was present, so ToString emits it only when it was read or set.
 */
using System.Xml;

namespace Independentsoft.Office.Odf;

public class SortKey
{
    private Key key = Key.None;
    private bool? sortAscending = null;

    public SortKey()
    {
    }

    internal SortKey(InternalXmlReader reader)
    {
        Parse(reader);
    }

    private void Parse(InternalXmlReader reader)
    {
        string elementName = "sort-key";
        string elementNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

        string keyValue = reader.XmlReader.GetAttribute("key", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        string sortAscendingValue = reader.XmlReader.GetAttribute("sort-ascending", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

        if (keyValue != null && keyValue.Length > 0)
        {
            key = EnumUtil.ParseKey(keyValue);
        }

        if (sortAscendingValue != null && sortAscendingValue.Length > 0)
        {
            sortAscending = Util.ParseBoolean(sortAscendingValue);
        }

        // Advances until the reader sits on this element's end tag, or stays on the element itself
        // when it is self-closing, leaving the reader there for the caller; && binds tighter than
        // ||, so the name and namespace must both match before either stop condition counts.
        while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != elementNamespaceURI || reader.XmlReader.NodeType != XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement)
        {
            reader.XmlReader.Read();
        }
    }
    
    public SortKey Clone()
    {
        SortKey copy = new()
        {
            key = key,
            sortAscending = sortAscending
        };

        return copy;
    }

    public override string ToString()
    {
        // Without a key nothing is written, even if the flag is set.
        if (key == Key.None)
        {
            return "";
        }

        string elementAttributes = "";
        elementAttributes += " text:key=\"" + EnumUtil.ParseKey(key) + "\"";

        if (sortAscending != null)
        {
            elementAttributes += " text:sort-ascending=\"" + (sortAscending.Value ? "true" : "false") + "\"";
        }

        return "<text:sort-key" + elementAttributes + "/>";
    }

    public Key Key
    {
        get
        {
            return key;
        }
        set
        {
            key = value;
        }
    }

    public bool SortAscending
    {
        get
        {
            // An absent attribute reads as false here, but only an explicitly set value is written
            // out.
            if (sortAscending != null)
            {
                return sortAscending.Value;
            }

            return false;
        }
        set
        {
            sortAscending = value;
        }
    }
}
