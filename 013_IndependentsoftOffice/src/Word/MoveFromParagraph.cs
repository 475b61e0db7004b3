using System;
using System.Globalization;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies details about where a paragraph mark was removed from a document and where it was removed to as part of a move.
    /// </summary>
    public class MoveFromParagraph : TrackChange, IParagraphMarkRunPropertiesTrackChange
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MoveFromParagraph()
        {
        }

        internal MoveFromParagraph(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Author is assigned even when null. Date and ID change only for non-empty attributes.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string author = reader.XmlReader.GetAttribute("author", Namespace.W);
            string dateString = reader.XmlReader.GetAttribute("date", Namespace.W);
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);

            Author = author;

            if(dateString != null && dateString.Length > 0)
            {
                // Parsed with the invariant culture, so ISO forms such as "2020-01-02T03:04:05Z"
                // read the same under every locale.
                Date = DateTime.Parse(dateString, CultureInfo.InvariantCulture);
            }

            if(idString != null && idString.Length > 0)
            {
                // Int32.Parse throws on text that is not a whole number.
                ID = Int32.Parse(idString);
            }

            while(reader.XmlReader.LocalName != "moveFrom" || reader.XmlReader.NamespaceURI != Namespace.W || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>deep copy of this object</returns>
        public MoveFromParagraph Clone()
        {
            MoveFromParagraph copy = new MoveFromParagraph();

            copy.Author = Author;
            copy.Date = Date;
            copy.ID = ID;

            return copy;
        }

        /// <summary>
        /// Returns XML string that represents this object.
        /// </summary>
        /// <returns>XML string that represents this object</returns>
        public override string ToString()
        {
            string xml = "";

            if(Author != null)
            {
                xml += " w:author=\"" + System.Security.SecurityElement.Escape(Author) + "\"";
            }

            if(ID > -1)
            {
                xml += " w:id=\"" + ID.ToString() + "\"";
            }

            // Dates at or below DateTime.MinValue are treated as absent.
            if(Date.CompareTo(DateTime.MinValue) > 0)
            {
                // The "s" format writes a sortable date such as 2020-01-02T03:04:05, with no time
                // zone suffix.
                xml += " w:date=\"" + Date.ToString("s", CultureInfo.InvariantCulture) + "\"";
            }

            return "<w:moveFrom" + xml + ">" + "</w:moveFrom>";
        }
    }
}
