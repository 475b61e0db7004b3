/*
 * Models the `text:section-source` element, which links a section to a location, a named section
 * and a filter. Values are read as raw attribute strings, copied field by field when cloned, and
 * written back as a self-closing element. XLink attributes are emitted as a group.
 */
namespace Independentsoft.Office.Odf
{
    using System;

    public class SectionSource
    {
        string location;
        string type;
        string show;
        string sectionName;
        string filterName;

        public SectionSource()
        {
        }

        /// <summary>
        /// The reader must be on a `text:section-source` start element. All five values are taken
        /// from its attributes before the reader moves.
        /// </summary>
        internal SectionSource(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "section-source";
            string namespaceElement = Namespace.TEXT;

            this.location = reader.XmlReader.GetAttribute("href", Namespace.XLINK);
            this.type = reader.XmlReader.GetAttribute("type", Namespace.XLINK);
            this.show = reader.XmlReader.GetAttribute("show", Namespace.XLINK);

            this.sectionName = reader.XmlReader.GetAttribute("section-name", Namespace.TEXT);
            this.filterName = reader.XmlReader.GetAttribute("filter-name", Namespace.TEXT);

            // Any content inside the element is skipped. The loop advances until this element's
            // end tag, or stops at once when the start element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == namespaceElement && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies all five string fields. The new object stands on its own, so later setter calls
        /// on either object do not affect the other.
        /// </summary>
        public SectionSource Clone()
        {
            SectionSource clone = new SectionSource();

            clone.location = this.location;
            clone.type = this.type;
            clone.show = this.show;

            clone.sectionName = this.sectionName;
            clone.filterName = this.filterName;

            return clone;
        }

        public override string ToString()
        {
            string beginElement = "";

            // If any XLink value is set, `type` and `href` are both written, defaulting to
            // `simple` and an empty string. For example, only `Location="a.odt"` gives `
            // xlink:type="simple" xlink:href="a.odt"`.
            if (location != null || type != null || show != null)
            {
                beginElement += " xlink:type=\"" + (type != null ? Util.EncodeEscapeCharacters(type) : "simple") + "\"";
                beginElement += " xlink:href=\"" + (location != null ? Util.EncodeEscapeCharacters(location) : "") + "\"";

                if (show != null)
                {
                    beginElement += " xlink:show=\"" + Util.EncodeEscapeCharacters(show) + "\"";
                }
            }

            if (sectionName != null)
            {
                beginElement += " text:section-name=\"" + Util.EncodeEscapeCharacters(sectionName) + "\"";
            }

            if (filterName != null)
            {
                beginElement += " text:filter-name=\"" + Util.EncodeEscapeCharacters(filterName) + "\"";
            }

            // The element is always self-closing. With no values set, the result is
            // `<text:section-source/>`.
            return "<text:section-source" + beginElement + "/>";
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Show
        {
            get { return show; }
            set { show = value; }
        }

        public string SectionName
        {
            get { return sectionName; }
            set { sectionName = value; }
        }

        public string FilterName
        {
            get { return filterName; }
            set { filterName = value; }
        }
    }
}
