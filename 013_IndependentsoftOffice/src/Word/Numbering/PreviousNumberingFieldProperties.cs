/*
 * Reads the author, original, date and id attributes of a w:numberingChange tracked-change
 * element, copies them in Clone and writes them back. Parse reads the attributes first and then
 * only advances to the matching end tag, ignoring any children. IsNullOrEmpty recognises exactly
 * the markup ToString produces when no attribute is set, so an owner can leave such a record out.
 */
using Independentsoft.Office;
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Word.Numbering
{
    public class PreviousNumberingFieldProperties : NumberingTrackChange
    {
        public PreviousNumberingFieldProperties()
        {       
        }

        internal PreviousNumberingFieldProperties(InternalXmlReader reader)
        {         
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "numberingChange";

            string author = reader.XmlReader.GetAttribute("author", Namespace.W);
            string original = reader.XmlReader.GetAttribute("original", Namespace.W);
            // Date is parsed with the invariant culture; DateTime.Parse throws a FormatException
            // on text it cannot read.
            string date = reader.XmlReader.GetAttribute("date", Namespace.W);
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);

            this.Author = author;
            this.Original = original;

            if (date != null && date.Length > 0)
            {
                this.Date = DateTime.Parse(date, CultureInfo.InvariantCulture);
            }

            // When id is absent or empty, ID keeps the value it had from TrackChange.
            if (idString != null && idString.Length > 0)
            {
                this.ID = Util.ParseInt(idString);
            }

            // Nothing inside the element is kept; the loop only advances to its end or empty tag.
            while (true)
            {
                if ((reader.XmlReader.LocalName == endTag) && (reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement))
                {
                    break;
                }
                else if ((reader.XmlReader.LocalName == endTag) && (reader.XmlReader.NamespaceURI == Namespace.W) && (reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PreviousNumberingFieldProperties Clone()
        {
            PreviousNumberingFieldProperties numberingTrackChange = new PreviousNumberingFieldProperties();

            numberingTrackChange.Author = Author;
            numberingTrackChange.Date = Date;
            numberingTrackChange.ID = ID;
            numberingTrackChange.Original = Original;

            return numberingTrackChange;
        }

        public override string ToString()
        {
            string str = "";

            // Author is written with no leading space, and the later attributes each add one. With
            // nothing set, str stays empty and the result is exactly the string IsNullOrEmpty
            // checks.
            if (Author != null)
            {
                str = str + "w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            if (Original != null)
            {
                str = str + " w:original=\"" + Util.EncodeEscapeCharacters(Original) + "\"";
            }

            // An ID of 0 is written, and only negative values are left out.
            if (ID > -1)
            {
                str = str + " w:id=\"" + ID + "\"";
            }

            if (Date.CompareTo(DateTime.MinValue) != 0)
            {
                // The "s" format gives the sortable yyyy-MM-ddTHH:mm:ss form with no offset. A
                // Date equal to DateTime.MinValue counts as unset.
                str = str + " w:date=\"" + Date.ToString("s", CultureInfo.InvariantCulture) + "\"";
            }

            return "<w:numberingChange " + str + "></w:numberingChange>";
        }

        internal static bool IsNullOrEmpty(string str)
        {
            // Ordinal exact match, so any attribute, even an empty author, makes the record count
            // as non-empty.
            if (str == "<w:numberingChange ></w:numberingChange>")
            {
                return true;
            }

            return false;
        }
    }
}
