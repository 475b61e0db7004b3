/*
 * Reads the author, original, date and id attributes of the w:numberingChange element inside
 * w:numPr and writes them back; NumberingReference holds one as its previous-numbering record.
 * Parse takes the attributes from the start tag and skips to the matching end, ignoring children.
 * Clone copies the four values. IsNullOrEmpty lets NumberingReference leave out a record with no
 * attributes set.
 */
using Independentsoft.Office;
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Word.Numbering
{
    public class PreviousParagraphNumberingProperties : NumberingTrackChange
    {
        public PreviousParagraphNumberingProperties()
        {       
        }

        internal PreviousParagraphNumberingProperties(InternalXmlReader reader)
        {         
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "numberingChange";

            string author = reader.XmlReader.GetAttribute("author", Namespace.W);
            string original = reader.XmlReader.GetAttribute("original", Namespace.W);
            // Date is parsed with the invariant culture. Text DateTime.Parse cannot read throws
            // instead of being skipped.
            string date = reader.XmlReader.GetAttribute("date", Namespace.W);
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);

            this.Author = author;
            this.Original = original;

            if (date != null && date.Length > 0)
            {
                this.Date = DateTime.Parse(date, CultureInfo.InvariantCulture);
            }

            // An absent or empty id leaves ID as TrackChange set it.
            if (idString != null && idString.Length > 0)
            {
                this.ID = Util.ParseInt(idString);
            }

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

        public PreviousParagraphNumberingProperties Clone()
        {
            PreviousParagraphNumberingProperties numberingTrackChange = new PreviousParagraphNumberingProperties();

            numberingTrackChange.Author = Author;
            numberingTrackChange.Date = Date;
            numberingTrackChange.ID = ID;
            numberingTrackChange.Original = Original;

            return numberingTrackChange;
        }

        public override string ToString()
        {
            string str = "";

            // With only Author set this yields <w:numberingChange
            // w:author="..."></w:numberingChange>. With nothing set it yields the exact string
            // IsNullOrEmpty matches.
            if (Author != null)
            {
                str = str + "w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            if (Original != null)
            {
                str = str + " w:original=\"" + Util.EncodeEscapeCharacters(Original) + "\"";
            }

            // Negative IDs are left out and 0 is written.
            if (ID > -1)
            {
                str = str + " w:id=\"" + ID + "\"";
            }

            // DateTime.MinValue stands for an unset date, and any other value is written in the
            // sortable "s" pattern.
            if (Date.CompareTo(DateTime.MinValue) != 0)
            {
                str = str + " w:date=\"" + Date.ToString("s", CultureInfo.InvariantCulture) + "\"";
            }

            return "<w:numberingChange " + str + "></w:numberingChange>";
        }

        internal static bool IsNullOrEmpty(string str)
        {
            // Exact string comparison against the markup ToString writes when no attribute is set.
            if (str == "<w:numberingChange ></w:numberingChange>")
            {
                return true;
            }
           
            return false;
        }
    }
}
