/*
 * Represents the metadata link to the template a document was created from: an xlink reference
 * with its actuate, type, role and title attributes, plus the template's date. Parsing takes the
 * attributes from the current element and advances the reader to its end. ToString writes a single
 * self-closing tag. The date is kept both as a parsed DateTime and as its original text, so a
 * parsed date is written back exactly as it was read unless the Date property is later assigned.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class Template
    {
        private string location;
        private string actuate;
        private string type;
        private string role;
        private string title;
        private DateTime date;
        /// <summary>
        /// Holds the exact date text from the parsed attribute; when non-empty, ToString prefers it
        /// over formatting the date field.
        /// </summary>
        private string dateVerbatim;

        public Template()
        {
        }

        /// <summary>
        /// Expects the reader on the template start element so its attributes can be read.
        /// </summary>
        internal Template(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "template";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:meta:1.0";

            location = reader.XmlReader.GetAttribute("href", Constants.XLinkNamespace);
            actuate = reader.XmlReader.GetAttribute("actuate", Constants.XLinkNamespace);
            type = reader.XmlReader.GetAttribute("type", Constants.XLinkNamespace);
            role = reader.XmlReader.GetAttribute("role", Constants.XLinkNamespace);
            title = reader.XmlReader.GetAttribute("title", Constants.XLinkNamespace);

            string dateAttibute = reader.XmlReader.GetAttribute("date", Constants.MetaNamespace);

            // A missing or empty date attribute leaves the date at DateTime.MinValue and the
            // verbatim text null, and ToString treats that as having no date.
            if (dateAttibute != null && dateAttibute.Length > 0)
            {
                date = Util.ParseDate(dateAttibute);
                dateVerbatim = dateAttibute;
            }

            // Stops on this element's end tag, or right away when the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Every field is a string or a DateTime, so the copy shares no mutable state with the
        /// original.
        /// </summary>
        public Template Clone()
        {
            return new Template() { location = location, actuate = actuate, type = type, role = role, title = title, date = date, dateVerbatim = dateVerbatim };
        }

        public override string ToString()
        {
            string hrefAttribute = "";
            string actuateAttribute = "";
            // The type attribute is always emitted with the fixed value simple.
            string typeAttribute = " xlink:type=\"simple\"";
            string roleAttribute = "";
            string titleAttribute = "";
            string dateAttribute = "";

            // The href attribute is always written; a null location produces an empty value
            // instead of leaving it out.
            hrefAttribute = " xlink:href=\"" + Util.EncodeEscapeCharacters(location == null ? "" : location) + "\"";

            if (actuate != null)
            {
                actuateAttribute = " xlink:actuate=\"" + Util.EncodeEscapeCharacters(actuate) + "\"";
            }

            if (role != null)
            {
                roleAttribute = " xlink:role=\"" + Util.EncodeEscapeCharacters(role) + "\"";
            }

            if (title != null)
            {
                titleAttribute = " xlink:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }

            // The original text wins, so a date read from XML comes back out character for
            // character.
            if(dateVerbatim != null && dateVerbatim.Length > 0)
            {
                dateAttribute = " meta:date=\"" + Util.EncodeEscapeCharacters(dateVerbatim) + "\"";
            }
            else if(date.CompareTo(DateTime.MinValue) > 0)
            {
                dateAttribute = " meta:date=\"" + date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\"";
            }

            return "<meta:template" + hrefAttribute + typeAttribute + actuateAttribute + roleAttribute + titleAttribute + dateAttribute + "/>";
        }

        public string Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

        public string Actuate
        {
            get
            {
                return actuate;
            }
            set
            {
                actuate = value;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public string Role
        {
            get
            {
                return role;
            }
            set
            {
                role = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return date;
            }
            // Clearing the verbatim text makes ToString format the newly assigned date instead of
            // repeating the old parsed string.
            set
            {
                date = value;
                dateVerbatim = null;
            }
        }
    }
}
