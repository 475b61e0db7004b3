/*
 * Reads and writes the w:rPr revision marker that records paragraph-mark run properties as
 * inserted, keeping only its author, date and id. The reader constructor takes the three
 * attributes from the current element, then moves the shared reader past the element's content
 * without parsing children. ToString writes the values back as a self-closing w:rPr element, and
 * Clone copies the same three values.
 */
using System;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies that the additional run properties applied to the paragraph mark have been inserted along with the paragraph
    /// </summary>
    public class ParagraphMarkRunPropertiesRevision : TrackChange
    {
        public ParagraphMarkRunPropertiesRevision()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the w:rPr start element, because the attributes are read
        /// before any Read call.
        /// </summary>
        internal ParagraphMarkRunPropertiesRevision(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "rPr";

            string author = reader.XmlReader.GetAttribute("author", Namespace.W);
            string date = reader.XmlReader.GetAttribute("date", Namespace.W);
            string id = reader.XmlReader.GetAttribute("id", Namespace.W);

            Author = author;

            if (date != null && date.Length > 0)
            {
                // RoundtripKind makes a trailing Z give a UTC value instead of one converted to
                // local time.
                Date = DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
            }
            if (id != null && id.Length > 0)
            {
                ID = Util.ParseLong(id);
            }

            while (true)
            {
                // Stops on the matching end tag, or at once on a self-closing start tag, since no
                // end tag follows it; child elements are passed over unread.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this ParagraphMarkRunPropertiesRevision instance
        /// </summary>
        public ParagraphMarkRunPropertiesRevision Clone()
        {
            return new ParagraphMarkRunPropertiesRevision { Author = Author, Date = Date, ID = ID };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            string xml = "";

            if (Author != null)
            {
                // Escaping keeps quotes or ampersands in the name from breaking the attribute.
                xml += " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            // A negative ID counts as absent and is not written.
            if (ID > -1)
            {
                xml += " w:id=\"" + ID + "\"";
            }

            // A Date equal to DateTime.MinValue counts as unset; the "s" format writes
            // yyyy-MM-ddTHH:mm:ss with no offset.
            if (Date.CompareTo(DateTime.MinValue) != 0)
            {
                xml += " w:date=\"" + Date.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            return "<w:rPr" + xml + "/>";
        }
    }
}
