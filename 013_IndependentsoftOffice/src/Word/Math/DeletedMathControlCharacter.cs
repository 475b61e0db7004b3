/*
 * Reads a deleted-revision marker's author, date and numeric ID from a w:del element, skips any
 * content inside it, and writes it back as a self-closing w:del. Clone copies the three values,
 * and ToString writes each attribute only when it holds a set value.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Specifies that a math control character is a deleted revision.
    /// </summary>
    public class DeletedMathControlCharacter : RunPropertiesChange
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DeletedMathControlCharacter()
        {
            
        }

        internal DeletedMathControlCharacter(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // All attributes are read before any Read call, because they are available only while
            // the reader sits on the start element.
            string writer = reader.XmlReader.GetAttribute("author", Namespace.W);
            this.Author = writer;

            string date = reader.XmlReader.GetAttribute("date", Namespace.W);
            if(date != null && date.Length > 0)
            {
                // With AdjustToUniversal, the parsed time is converted to UTC before it is stored.
                this.Date = DateTime.Parse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
            }

            string id = reader.XmlReader.GetAttribute("id", Namespace.W);
            if(id != null && id.Length > 0)
            {
                // A missing or empty id leaves ID at whatever value it already holds.
                this.ID = Util.ParseInt(id);
            }

            // Keeps reading until the reader sits on a w:del that is either an end element or an
            // empty element, so any content inside the element is skipped.
            while(!(reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W) || (reader.XmlReader.NodeType != XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>Copy of the DeletedMathControlCharacter instance.</returns>
        public DeletedMathControlCharacter Clone()
        {
            return new DeletedMathControlCharacter() { Author = this.Author, Date = this.Date, ID = this.ID };
        }

        /// <summary>
        /// Converts this instance to its equivalent string representation.
        /// </summary>
        /// <returns>String representation of this instance.</returns>
        public override string ToString()
        {
            string tmp = "";
            tmp += "<w:del";

            if(Author != null)
            {
                tmp += " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            // Negative IDs are treated as unset, so the attribute is written only for 0 or higher.
            if(ID > -1)
            {
                tmp += " w:id=\"" + ID.ToString() + "\"";
            }

            // Date is written only when it differs from DateTime.MinValue, using invariant
            // culture, millisecond precision and a literal Z suffix.
            if(Date.CompareTo(DateTime.MinValue) != 0)
            {
                tmp += " w:date=\"" + Date.ToString("yyyy-MM-ddTHH:mm:ss'.'fff'Z'", CultureInfo.InvariantCulture) + "\"";
            }

            return tmp + "/>";
        }
    }
}
