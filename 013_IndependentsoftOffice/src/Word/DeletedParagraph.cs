/*
 * Reads and writes a tracked-change marker recording that a paragraph mark was deleted, with the
 * revision's author, date and id. The internal constructor reads those attributes from the
 * reader's current element. It then advances to the closing deletedParagraph tag, or stays on the
 * element when it is self-closing. ToString does the reverse, emitting a self-closing
 * w:deletedParagraph element and leaving out unset values.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Represents the specifics when the paragraph mark for a given paragraph is inferred to be deleted due to a revision change. 
	/// </summary>
	public class DeletedParagraph : TrackChange, IParagraphMarkRunPropertiesTrackChange
	{
        /// <summary>
        /// Constructor
        /// </summary>
        public DeletedParagraph()
        { 
        }

        internal DeletedParagraph(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Clone current instance.
        /// </summary>
        /// <returns></returns>
        public DeletedParagraph Clone()
        {
            // Only Author, Date and ID are copied, as these are the only values this class reads
            // or writes.
            DeletedParagraph deletedParagraph = new DeletedParagraph();
            deletedParagraph.Author = this.Author;
            deletedParagraph.Date = this.Date;
            deletedParagraph.ID = this.ID;

            return deletedParagraph;
        }

		private void Parse(InternalXmlReader reader)
		{
            string startTag = "deletedParagraph";

            string authorString = reader.XmlReader.GetAttribute("author", Namespace.W);
            string dateString = reader.XmlReader.GetAttribute("date", Namespace.W);
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);

            Author = authorString;

            if (dateString != null && dateString.Length > 0)
            {
                // The invariant culture makes the same attribute text parse the same way under any
                // thread culture, and a malformed value throws a FormatException.
                Date = DateTime.Parse(dateString, CultureInfo.InvariantCulture);
            }

            if (idString != null && idString.Length > 0)
            {
                ID = Util.ParseLong(idString);
            }

            while (true)
            {
                // An empty element has no end node, so the loop stops on the start tag itself in
                // that case. The loop also ends if Read returns false at the end of input.
                if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                if (!reader.XmlReader.Read())
                {
                    break;
                }
            }
		}

        /// <summary>
        /// Creates an XML string representation of the current instance.
        /// </summary>
        /// <returns>A string that represents the current instance.</returns> 
        public override string ToString()
        {
            string text = "";

            if (Author != null)
            {
                text += " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            // An ID of -1 or less counts as unset and is left out.
            if (ID > -1)
            {
                text += " w:id=\"" + ID.ToString() + "\"";
            }

            // DateTime.MinValue marks an unset date. Any other date is written in the sortable "s"
            // format, without time zone or fractional seconds.
            if (Date.CompareTo(DateTime.MinValue) != 0)
            {
                text += " w:date=\"" + Date.ToString("s", CultureInfo.InvariantCulture) + "\"";
            }

            return "<w:deletedParagraph" + text + " />";
        }
	}
}
