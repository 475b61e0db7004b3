using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents paragraph mark run properties move to tracking and metadata. The properties operation that has taken place will be a "move to" operation (TrackChangeType.MoveTo).
    /// </summary>
	public class MoveToParagraph : TrackChange, IParagraphMarkRunPropertiesTrackChange
	{
        /// <summary>
        /// Default constructor.
        /// </summary>
		public MoveToParagraph() 
		{
		}

        /// <summary>
        /// Builds the object from the reader positioned on a moveTo start tag; on return the reader
        /// sits on that element's end tag or on the empty element itself.
        /// </summary>
        internal MoveToParagraph(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string mainTagLocalName = "moveTo";

            Author = reader.XmlReader.GetAttribute("author", Namespace.W);

            string attributeValue = reader.XmlReader.GetAttribute("date", Namespace.W);

            string idValue = reader.XmlReader.GetAttribute("id", Namespace.W);

            // A missing or empty date leaves Date at its default, which ToString treats as no date
            // and omits.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                Date = DateTime.Parse(attributeValue, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            }

            if (idValue != null && idValue.Length > 0)
            {
                ID = Util.ParseInt(idValue);
            }

            // Skips any child content until the matching moveTo end tag in the WordprocessingML
            // namespace, or stops at once if the element is self-closing.
            while (!(reader.XmlReader.LocalName == mainTagLocalName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Return a copy of this object.
		/// </summary>
        public MoveToParagraph Clone()
        {
            MoveToParagraph moveToParagraph = new MoveToParagraph();

            moveToParagraph.Author = Author;
            moveToParagraph.Date = Date;
            moveToParagraph.ID = ID;

            return moveToParagraph;
        }

        /// <summary>
        /// Returns the XML representation of this ParagraphMarkRunPropertiesTrackChange object.
        /// </summary>
        /// <returns>The XML representation of this ParagraphMarkRunPropertiesTrackChange object.</returns>
        public override string ToString()
        {
            string xml = "";

            if (Author != null)
            {
                xml = xml + " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            if (ID > -1)
            {
                xml = xml + " w:id=\"" + ID.ToString() + "\"";
            }

            // DateTime.MinValue marks an unset date, so only a later date is written.
            if (Date.CompareTo(DateTime.MinValue) > 0)
            {
                // The value is written with a literal Z suffix whether or not Date is UTC; for
                // example 2020-01-02 03:04:05 becomes "2020-01-02T03:04:05Z".
                xml = xml + " w:date=\"" + Date.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) + "\"";
            }

            // The tag is left open with no closing tag, so the caller has to write the matching
            // end tag.
            return "<w:moveTo" + xml + ">\n";
        }
	}
}
