/*
 * Wraps an XmlReader that keeps whitespace and starts on the first content node, optionally
 * carrying a Relationships object for callers.
 */
using System.IO;
using System.Xml;

internal class OfficeXmlReader
{
    private XmlReader reader;
    private Relationships relationships;

    internal OfficeXmlReader(Stream stream)
    {
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.IgnoreWhitespace = false;

        reader = XmlReader.Create(stream, settings);
        reader.MoveToContent();
    }

    internal OfficeXmlReader(Stream stream, Relationships relationships) : this(stream)
    {
        this.relationships = relationships;
    }
    
    /// <summary>
    /// Expects the reader on an element; for &lt;a&gt;text&lt;/a&gt; it steps once and returns
    /// "text", while for &lt;a/&gt; it stays put and returns the element's empty Value.
    /// </summary>
    internal string ReadElementString()
    {
        if(!reader.IsEmptyElement)
        {
            reader.Read();
        }

        return reader.Value;
    }
    
    internal XmlReader Reader
    {
        get
        {
            return reader;
        }
    }
    
    internal Relationships Relationships
    {
        get
        {
            return relationships;
        }
    }
}
