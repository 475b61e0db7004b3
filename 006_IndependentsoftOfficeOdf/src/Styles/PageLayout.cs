/*
 * Reads and writes one style:page-layout element together with its page-layout-properties,
 * header-style and footer-style children. Parse reads the name and page-usage attributes from the
 * start tag the reader is on. It then steps through the children, building each known one with its
 * own reading constructor, until it reaches the closing page-layout tag. ToString turns the fields
 * back into XML, Clone copies them with nested objects cloned, and the properties let callers
 * build or change a layout before it is written.
 */
using System.Xml;
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Access;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Represents a page layout.
	/// </summary>
	public class PageLayout
    {
        private string name;

        /// <summary>
        /// Keeps its default value when the page-usage attribute is missing or empty; ToString
        /// writes it only when it differs from PageUsage.None.
        /// </summary>
        private PageUsage pageUsage;

        /// <summary>
        /// Created up front so it is not null for a new layout; only Parse replaces it, since the
        /// property has no setter.
        /// </summary>
        private PageLayoutProperties pageLayoutProperties = new PageLayoutProperties();

        /// <summary>
        /// Both stay null until a matching child is parsed or a caller sets them, and Clone and
        /// ToString skip them while null.
        /// </summary>
        private HeaderStyle headerStyle;
        private FooterStyle footerStyle;

        /// <summary>
        /// Creates new pageLayout.
        /// </summary>
        public PageLayout()
		{

		}

        /// <summary>
        /// Expects the reader on the page-layout start tag and leaves it on the matching end tag,
        /// or on the start tag when the element is self-closing.
        /// </summary>
        internal PageLayout(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName  = "page-layout";
            string elementNS    = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string pageUsageString = reader.XmlReader.GetAttribute("page-usage", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            if (pageUsageString != null && pageUsageString.Length > 0)
            {
                pageUsage = EnumUtil.ParsePageUsage(pageUsageString);
            }

            // The end test matches only page-layout in the style namespace, so children's end tags
            // do not stop the loop, and IsEmptyElement ends it at once for a self-closing
            // <style:page-layout/>.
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

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNS && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Nodes that are not recognised are passed over one per read.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clone object
        /// </summary>
        /// <returns>Clone of object as PageLayout</returns>
        public PageLayout Clone()
        {
            // Header and footer styles are cloned only when set, so a layout without them gives a
            // clone without them; the page layout properties are always cloned.
            PageLayout clone = new PageLayout();

            if(footerStyle != null)
            {
                clone.footerStyle = footerStyle.Clone();
            }
            if(headerStyle != null)
            {
                clone.headerStyle = headerStyle.Clone();
            }

            clone.name = name;
            clone.pageLayoutProperties = pageLayoutProperties.Clone();
            clone.pageUsage = pageUsage;            

            return clone;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString()
        {
            // A layout with a null or empty name produces no output at all, which drops its
            // properties, header and footer as well; new PageLayout().ToString() returns an empty
            // string.
            if(name == null || name.Length == 0)
            {
                return "";
            }

            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " style:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (pageUsage != PageUsage.None)
            {
                // Here ParsePageUsage is given the enum and returns the attribute text for it.
                attributes = attributes + " style:page-usage=\"" + EnumUtil.ParsePageUsage(pageUsage) + "\"";
            }

            string value = "<style:page-layout" + attributes + ">";

            string pageLayoutPropertiesValue = pageLayoutProperties.ToString();

            // Properties are written when flagged present or when IsEmpty finds their text
            // non-empty; children are emitted in the order properties, header, footer.
            if(pageLayoutProperties.present || !PageLayoutProperties.IsEmpty(pageLayoutPropertiesValue))
            {
                value = value + pageLayoutPropertiesValue;
            }

            if(headerStyle != null)
            {
                value += headerStyle.ToString();
            }

            if(footerStyle != null)
            {
                value += footerStyle.ToString();
            }

            value += "</style:page-layout>";
            
            return value;
        }

        /// <summary>
        /// Gets or sets name of page layout.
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
        /// Gets or sets page usage.
        /// </summary>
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

        /// <summary>
        /// Gets page layout properties.
        /// </summary>
        public PageLayoutProperties PageLayoutProperties
        {
            // There is no setter; changes go through the returned object.
            get
            {
                return pageLayoutProperties;
            }
        }

        /// <summary>
        /// Gets or sets header style.
        /// </summary>
        public HeaderStyle HeaderStyle
        {
            get
            {
                return headerStyle;
            }
            // The given object is stored as is, and null removes the header from ToString output.
            set
            {
                headerStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets footer style.
        /// </summary>
        public FooterStyle FooterStyle
        {
            get
            {
                return footerStyle;
            }
            // The given object is stored as is, and null removes the footer from ToString output.
            set
            {
                footerStyle = value;
            }
        }
    }
}
