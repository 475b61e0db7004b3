/*
 * Represents a tracked-change record with an author, a date and a numeric id, and no other
 * content. Parse reads the three values from the attributes of the current element and then skips
 * forward to its end. ToString writes them back as attributes of an element with nothing inside,
 * and IsEmpty compares such markup with the output of a default instance. Clone copies the three
 * values into a new instance.
 */
namespace Independentsoft.Office.Word.Numbering
{
    using Independentsoft.Office.Word;
    using System;
    using System.Globalization;
    using System.Xml;
    
    [Serializable]
    public class InsertedNumberingProperties : TrackChange
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            // A fresh default instance is built on each call to get the markup to compare against,
            // and null or zero-length input counts as empty without that comparison.
            return xml == null || xml.Length == 0 || xml == new InsertedNumberingProperties().ToString();
        }

        public InsertedNumberingProperties()
        {
        }

        internal InsertedNumberingProperties(InternalXmlReader stream)
        {
            Parse(stream);
        }

        /// <summary>
        /// All values come from the start element's attributes. The loop only moves the reader past
        /// any content to the closing tag, or stops at once when the element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader stream)
        {
            string elementName = StringTable.Get(31697);

            Author = stream.XmlReader.GetAttribute(StringTable.Get(30230), Namespace.W);
            string date = stream.XmlReader.GetAttribute(StringTable.Get(30694), Namespace.W);
            string id = stream.XmlReader.GetAttribute(StringTable.Get(31210), Namespace.W);

            // The date is parsed with the invariant culture, so the result does not depend on the
            // machine's regional settings. A missing or empty attribute leaves Date unchanged.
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

        public InsertedNumberingProperties Clone()
        {
            InsertedNumberingProperties properties = new InsertedNumberingProperties();
            properties.Author = Author;
            properties.Date = Date;
            properties.ID = ID;

            return properties;
        }

        public override string ToString()
        {
            string attributes = "";

            if (Author != null)
            {
                attributes += StringTable.Get(30713) + Util.EncodeEscapeCharacters(Author) + StringTable.Get(24950);
            }

            if (ID > -1)
            {
                attributes += StringTable.Get(31215) + ID.ToString() + StringTable.Get(24950);
            }

            // DateTime.MinValue serves as the unset date, so an instance whose Date was never
            // assigned writes no date attribute. Any other date is formatted with a fixed table
            // pattern under the invariant culture.
            if (Date.CompareTo(DateTime.MinValue) != 0)
            {
                attributes += StringTable.Get(30709) + Date.ToString(StringTable.Get(26436), CultureInfo.InvariantCulture) + StringTable.Get(24950);
            }

            return StringTable.Get(23705) + attributes + StringTable.Get(32431) + StringTable.Get(23698);
        }

        /// <summary>
        /// True only when the given name equals one table string; no namespace is checked.
        /// </summary>
        internal static bool Contains(string name)
        {
            return name == StringTable.Get(35824);
        }
    }
}
