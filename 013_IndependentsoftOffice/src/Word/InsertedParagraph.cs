/*
 * Reads and writes the WordprocessingML w:ins element that marks a paragraph mark as inserted
 * under change tracking. The internal constructor reads the author, date and id attributes from
 * the reader's current node, then advances the reader to the element's end. Clone copies those
 * three values, and ToString writes them back as a self-closing element, leaving out any value
 * that is unset.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents an inserted paragraph mark.
    /// </summary>
    public class InsertedParagraph : TrackChange, IParagraphMarkRunPropertiesTrackChange
    {
        /// <summary>
        /// InsertedParagraph CTOR
        /// </summary>
        public InsertedParagraph()
        {
        }

        internal InsertedParagraph(InternalXmlReader xmlPtr)
        {
            // The reader must already be on the w:ins start element, because the attributes are
            // taken from the current node.
            Parse(xmlPtr);
        }

        private void Parse(InternalXmlReader xmlPtr)
        {
            string elementName = "ins";

            string author = xmlPtr.XmlReader.GetAttribute("author", Namespace.W);
            Author = author;

            string dateString = xmlPtr.XmlReader.GetAttribute("date", Namespace.W);
            string changeIdString = xmlPtr.XmlReader.GetAttribute("id", Namespace.W);

            if (dateString != null && dateString.Length > 0)
            {
                // AdjustToUniversal converts an offset time to UTC, so 10:00+02:00 is stored as
                // 08:00. A malformed value throws FormatException.
                Date = DateTime.Parse(dateString, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
            }

            if (changeIdString != null && changeIdString.Length > 0)
            {
                ID = Util.ParseLong(changeIdString);
            }

            // Skips the element's content. An empty w:ins start node matches at once, so the
            // reader never moves past a self-closing element.
            while (true)
            {
                if (xmlPtr.XmlReader.LocalName == elementName &&
                    xmlPtr.XmlReader.NamespaceURI == Namespace.W &&
                    (xmlPtr.XmlReader.NodeType == XmlNodeType.EndElement || xmlPtr.XmlReader.IsEmptyElement))
                {
                    break;
                }

                xmlPtr.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance that is a copy of the current instance.
        /// </summary>
        public InsertedParagraph Clone()
        {
            InsertedParagraph insertedParagraphCopy = new InsertedParagraph();

            insertedParagraphCopy.Author = Author;
            insertedParagraphCopy.Date = Date;
            insertedParagraphCopy.ID = ID;

            return insertedParagraphCopy;
        }

        /// <summary>
        /// Returns the string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (Author != null)
            {
                value = value + " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            // Values of -1 or less count as unset and are not written.
            if (ID > -1)
            {
                value = value + " w:id=\"" + ID.ToString() + "\"";
            }

            // DateTime.MinValue counts as unset. The Z in the format is copied literally, so the
            // output is correct only when Date holds UTC.
            if (Date.CompareTo(DateTime.MinValue) != 0)
            {
                value = value + " w:date=\"" + Date.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            return "<w:ins" + value + "/>";
        }
    }
}
