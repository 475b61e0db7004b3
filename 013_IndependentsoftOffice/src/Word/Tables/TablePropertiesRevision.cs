using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
	/// Specifies the revision to t he table conditional formatting properties.
	/// </summary>
	public class TablePropertiesRevision : TrackChange
	{
		/// <summary>
		/// Initializes a new instance of the TablePropertiesRevision class.
		/// </summary>
		public TablePropertiesRevision()
		{

		}

		internal TablePropertiesRevision(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Reads w:author, w:date and w:id from the element the reader is on, then advances until
        /// the closing tblPrChange tag, or stops at once if the element is self-closing, so the caller
        /// resumes after it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {	
            String localName = "tblPrChange";

            String author = reader.XmlReader.GetAttribute("author", Namespace.W);
            String date = reader.XmlReader.GetAttribute("date", Namespace.W);
            String id = reader.XmlReader.GetAttribute("id", Namespace.W);

            this.Author = author;

            // An absent or empty date leaves Date at its default, DateTime.MinValue, and ToString
            // then omits w:date.
            if (date != null && date.Length > 0)
            {
                this.Date = DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            }

            // An absent or empty id leaves ID unchanged.
            if (id != null && id.Length > 0)
            {
                this.ID = Util.ParseInt(id);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Clone the TablePropertiesRevision object.
        /// </summary>
		/// <returns>Cloned TablePropertiesRevision object</returns>
		public TablePropertiesRevision Clone()
		{
			TablePropertiesRevision tablePropertiesRevision = new TablePropertiesRevision();			
			tablePropertiesRevision.Author			= this.Author;
			tablePropertiesRevision.Date			= this.Date;
			tablePropertiesRevision.ID				= this.ID;

			return tablePropertiesRevision;
		}
		/// <summary>
		/// Returns string representation TablePropertiesRevision object.
        /// </summary>
		/// <returns>String representation of TablePropertiesRevision object</returns>
		public override string ToString()
		{
			String attributes = "";

			if(Author != null)
			{
				attributes = attributes + " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
			}

			// Only non-negative IDs are written, so an ID of -1 or lower counts as unset.
			if(ID > -1)
			{
				attributes = attributes + " w:id=\"" + ID + "\"";					
			}

			// A Date equal to DateTime.MinValue counts as unset and is not written.
			if(Date.CompareTo(DateTime.MinValue) != 0)
			{
				// The pattern uses the invariant culture and appends a literal Z. The value itself
				// is not converted to UTC here.
				attributes = attributes + " w:date=\"" + Date.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'", CultureInfo.InvariantCulture) + "\"";									
			}
			
			return "<w:tblPrChange" + attributes + "/>";
		}
    }
}
