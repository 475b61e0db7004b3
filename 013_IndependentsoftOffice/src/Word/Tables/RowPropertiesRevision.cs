/*
 * Records a tracked change to row properties, w:trPrChange, with its author, date and id, and
 * writes it back with an empty w:trPr inside. Reading takes the three attributes from the start
 * element and then steps over the element's content without keeping it.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Word.Tables
{
    public class RowPropertiesRevision : TrackChange
    {
        public RowPropertiesRevision()
        {
        }

        internal RowPropertiesRevision(InternalXmlReader reader)
        {
            Read(reader);
        }

        private void Read(InternalXmlReader reader)
        {
            string author = reader.XmlReader.GetAttribute("author", Namespace.W);
            string dateString = reader.XmlReader.GetAttribute("date", Namespace.W);
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);

            Author = author;

            if (dateString != null && dateString.Length > 0)
            {
                // Dates are parsed with the invariant culture and adjusted to UTC.
                Date = DateTime.Parse(dateString, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            }

            if (idString != null && idString.Length > 0)
            {
                ID = Util.ParseInt(idString);
            }

            // The loop stops on the closing w:trPrChange, or right away when the element is
            // self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == "trPrChange" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Only Author, Date and ID are copied.
        /// </summary>
        public RowPropertiesRevision Clone()
        {
            RowPropertiesRevision trackChange = new RowPropertiesRevision();
            trackChange.Author = Author;
            trackChange.Date = Date;
            trackChange.ID = ID;

            return trackChange;
        }

		public override string ToString()
		{
			string value = "";

			if (Author != null)
			{
				value = value + " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
			}

			if (ID > -1)
			{
				value = value + " w:id=\"" + ID + "\"";
			}

			// DateTime.MinValue means no date, so the attribute is left out; otherwise the date is
			// written with a literal Z suffix.
			if (Date.CompareTo(DateTime.MinValue) != 0)
			{
				value = value + " w:date=\"" + Date.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "\"";
			}
		
			return "<w:trPrChange" + value + ">" + "<w:trPr /></w:trPrChange>";
		}
    }
}
