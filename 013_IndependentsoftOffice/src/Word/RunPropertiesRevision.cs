/*
 * Reads and writes the author, date and id attributes of a WordprocessingML rPr revision element.
 * Parsing takes the attributes from the reader's current element, then advances past any children
 * to the matching rPr end or empty element. ToString emits only the opening tag, leaving content
 * and the closing tag to the caller.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Word
{
    public class RunPropertiesRevision : RunPropertiesChange
    {
        public RunPropertiesRevision()
        {            
        }

        internal RunPropertiesRevision(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "rPr";

            // Attributes are read from the current node, so this must happen before the loop below
            // moves the reader.
            string id = reader.XmlReader.GetAttribute("author", Namespace.W);

            this.Author = id;

            string dateString = reader.XmlReader.GetAttribute("date", Namespace.W);

            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);

            if (dateString != null && dateString.Length > 0)
            {
                // Invariant culture keeps parsing independent of locale, and an offset such as
                // +02:00 is shifted to UTC; malformed text makes DateTime.Parse throw.
                this.Date = DateTime.Parse(dateString, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
            }

            if (idString != null && idString.Length > 0)
            {
                this.ID = Util.ParseLong(idString);
            }

            // Child nodes are skipped, not parsed; the loop stops on the rPr end tag or a
            // self-closing rPr.
            do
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
            while (true);                
        }

        public RunPropertiesRevision Clone()
        {
            return new RunPropertiesRevision() { Author = this.Author, Date = this.Date, ID = this.ID };
        }

        public override string ToString()
        {
            string attributes = "";

            if (this.Author != null)
            {
                attributes += " w:author=\"" + Util.EncodeEscapeCharacters(this.Author) + "\"";
            }

            // Negative IDs are left out of the output.
            if (this.ID > -1)
            {
                attributes += " w:id=\"" + this.ID + "\"";
            }

            // DateTime.MinValue counts as no date, and the literal Z matches the UTC value
            // produced when parsing.
            if (this.Date.CompareTo(DateTime.MinValue) != 0)
            {
                attributes += " w:date=\"" + this.Date.ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            return "<w:rPr" + attributes + ">";
        }
    }
}
