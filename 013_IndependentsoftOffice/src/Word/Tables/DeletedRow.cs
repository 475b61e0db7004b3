using System;
using System.Globalization;

namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
    /// Represents a row is removed from a table as a tracked revision and that automatic formatting for this row is not automatically updated.
	/// </summary>
	public class DeletedRow : TrackChange
	{
		/// <summary>
		/// Initializes a new instance of the DeletedRow class.
		/// </summary>
		public DeletedRow()
		{
		}

        internal DeletedRow(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Parsing stops only at the end of this element, so the element name here must match
            // the one ToString writes.
            string tableRowElementString = "del";

            Author = reader.XmlReader.GetAttribute("author", Namespace.W);

            string dateString = reader.XmlReader.GetAttribute("date", Namespace.W);
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);

            if (dateString != null && dateString.Length > 0)
            {
                // The invariant culture keeps parsing independent of the machine's regional
                // settings. A malformed date throws.
                Date = DateTime.Parse(dateString, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            }

            if (idString != null && idString.Length > 0)
            {
                ID = Util.ParseLong(idString);
            }

            // Skips to the closing tag, or stays on a self-closing tag, so the caller resumes
            // after this element. Any child content is read past and discarded.
            while (!(reader.XmlReader.LocalName == tableRowElementString && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copy this instance of DeletedRow class.
        /// </summary>
        public DeletedRow Clone()
        {
            return new DeletedRow()
            {
                Author = this.Author,
                Date = this.Date,
                ID = this.ID,
            };
        }

        /// <summary>
        /// Returns a formatted string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (Author != null)
            {
                value += " author = \"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            // A negative ID means none was set, so the id attribute is left out.
            if (ID > -1)
            {
                value += " id = \"" + ID + "\"";
            }

            // DateTime.MinValue means no date, so the date attribute is left out.
            if (Date.CompareTo(DateTime.MinValue) != 0)
            {
                value += " date = \"" + Date.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) + "\"";
            }

            // The element is written empty even if the source element had content.
            return "<w:del " + value + "></w:del>";
        }
    }
}
