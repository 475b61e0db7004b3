/*
 * Represents a revision mark on section properties, holding only the author, date and id that come
 * from TrackChange. Parse takes those three values from the current element's attributes and then
 * moves the reader to the element's end without reading anything inside it, so any nested content
 * is dropped. ToString writes the values back as attributes of an element with no content, and
 * Clone copies them.
 */
namespace Independentsoft.Office.Word.Sections
{
    using Independentsoft.Office.Word;
    using System;
    using System.Globalization;
    using System.Xml;
    
    [Serializable]
    public class SectionPropertiesRevision : TrackChange
    {
        public SectionPropertiesRevision()
        {
        }

        internal SectionPropertiesRevision(InternalXmlReader stream)
        {
            Parse(stream);
        }

        /// <summary>
        /// The reader must be on this element's start tag, because the attributes are read before
        /// the loop advances it.
        /// </summary>
        private void Parse(InternalXmlReader stream)
        {
            string elementName = StringTable.Get(35904);

            Author = stream.XmlReader.GetAttribute(StringTable.Get(30230), Namespace.W);
            string date = stream.XmlReader.GetAttribute(StringTable.Get(30694), Namespace.W);
            string id = stream.XmlReader.GetAttribute(StringTable.Get(31210), Namespace.W);

            // Parsing with the invariant culture keeps the result independent of regional
            // settings. An empty or missing date leaves Date untouched, and an empty or missing id
            // does the same for ID.
            if (date != null && date.Length > 0)
            {
                Date = DateTime.Parse(date, CultureInfo.InvariantCulture);
            }

            if (id != null && id.Length > 0)
            {
                ID = Util.ParseInt(id);
            }

            while (true)
            {
                if (stream.XmlReader.LocalName == elementName && stream.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (stream.XmlReader.NodeType == XmlNodeType.EndElement || stream.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                stream.XmlReader.Read();
            }
        }

        public SectionPropertiesRevision Clone()
        {
            SectionPropertiesRevision revision = new SectionPropertiesRevision();
            revision.Author = Author;
            revision.Date = Date;
            revision.ID = ID;

            return revision;
        }

        public override string ToString()
        {
            string attributes = "";

            if (Author != null)
            {
                attributes += StringTable.Get(30713) + Util.EncodeEscapeCharacters(Author) + StringTable.Get(24950);
            }

            // An ID below 0 is treated as unset and left out, and a Date equal to
            // DateTime.MinValue is skipped in the same way.
            if (ID > -1)
            {
                attributes += StringTable.Get(31215) + ID.ToString() + StringTable.Get(24950);
            }

            if (Date.CompareTo(DateTime.MinValue) != 0)
            {
                attributes += StringTable.Get(30709) + Date.ToString(StringTable.Get(26436), CultureInfo.InvariantCulture) + StringTable.Get(24950);
            }

            return StringTable.Get(35553) + attributes + StringTable.Get(32431) + StringTable.Get(35569);
        }
    }
}
