/*
 * Models a style:page-layout element holding a name, a page usage value, page layout properties
 * and optional header and footer styles. Parsing reads the attributes of the current element, then
 * scans its children, building each recognized sub-object from the reader until the closing
 * page-layout tag. ToString writes the properties, then the header style, then the footer style
 * inside the element. Clone deep-copies each part that is present.
 */
using Independentsoft.Office.Odf.Enums;
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles;

public class PageLayout
{
    private string name;
        /// <summary>
        /// PageUsage.None means the attribute is absent, and ToString does not write it.
        /// </summary>
        private PageUsage pageUsage = PageUsage.None;
        /// <summary>
        /// This field is never null. The header and footer styles stay null unless a matching child
        /// is read or a caller sets one.
        /// </summary>
        private PageLayoutProperties pageLayoutProperties = new PageLayoutProperties();
        private HeaderStyle headerStyle;
        private FooterStyle footerStyle;

    public PageLayout()
    {
    }

    /// <summary>
    /// The reader must sit on the page-layout start element. It ends on the matching end tag, or on
    /// the element itself if that element is self-closing.
    /// </summary>
    internal PageLayout(IOpenDocumentReader reader)
    {
        Parse(reader);
    }

    private void Parse(IOpenDocumentReader reader)
    {
        name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        string usageString = reader.XmlReader.GetAttribute("page-usage", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

        if (usageString != null && usageString.Length > 0)
        {
            pageUsage = Util.ParsePageUsage(usageString);
        }

        // Each pass handles a known child start element, stops at this element's end, or else
        // reads the next node, so unrecognized children are skipped.
        while (true)
        {
            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "page-layout-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
            {
                pageLayoutProperties = new PageLayoutProperties(reader);
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
            {
                headerStyle = new HeaderStyle(reader);
            }
            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "footer-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
            {
                footerStyle = new FooterStyle(reader);
            }

            if (reader.XmlReader.LocalName == "page-layout" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
            {
                break;
            }

            reader.XmlReader.Read();
        }
    }

    public PageLayout Clone()
    {
        PageLayout clone = new PageLayout();
        // The header and footer are cloned only when present, so cloning a layout without them
        // leaves them null in the copy.
        if (footerStyle != null)
        {
            clone.footerStyle = footerStyle.Clone();
        }
        if (headerStyle != null)
        {
            clone.headerStyle = headerStyle.Clone();
        }
        clone.name = name;
        clone.pageLayoutProperties = pageLayoutProperties.Clone();
        clone.pageUsage = pageUsage;

        return clone;
    }

    public override string ToString()
    {
        string output = "";

        if (name != null)
        {
            output += " style:name=\"" + Utility.ConvertToXML(name) + "\"";
        }

        if (pageUsage != PageUsage.None)
        {
            output += " style:page-usage=\"" + Util.Convert(pageUsage) + "\"";
        }

        string xml = "<style:page-layout" + output + ">";


        string pageLayoutPropertiesString = pageLayoutProperties.ToString();
        // Page layout properties without any attribute are omitted, while the header and footer
        // styles are written whenever they are non-null.
        if (!(PageLayoutProperties.HasNoAttribute(pageLayoutPropertiesString)))
        {
            xml += pageLayoutPropertiesString;
        }
        if (headerStyle != null)
        {
            xml += headerStyle.ToString();
        }
        if (footerStyle != null)
        {
            xml += footerStyle.ToString();
        }

        xml += "</style:page-layout>";

        return xml;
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

    public PageUsage PageUsage
    {
        get
        {
            return pageUsage;
        }
        set
        {
            pageUsage = value;
        }
    }

    public PageLayoutProperties PageLayoutProperties
    {
        get
        {
            return pageLayoutProperties;
        }
    }

    /// <summary>
    /// Setting this to null removes the header style from the serialized output.
    /// </summary>
    public HeaderStyle HeaderStyle
    {
        get
        {
            return headerStyle;
        }
        set
        {
            headerStyle = value;
        }
    }

    public FooterStyle FooterStyle
    {
        get
        {
            return footerStyle;
        }
        set
        {
            footerStyle = value;
        }
    }
}
