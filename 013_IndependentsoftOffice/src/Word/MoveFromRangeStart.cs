/*
 * Reads, copies and writes the w:moveFromRangeStart element, which opens the range of content that
 * a tracked move took away from its place. Parse fills the inherited fields from attributes: name,
 * author, date, id, column span and custom-XML displacement. Clone copies those fields through
 * their properties, and ToString writes back only the ones that pass its checks. CreateClone lets
 * the interface Clone methods of MarkupRange return this typed copy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies details about where a paragraph mark was removed from a document and where it was removed to as part of a move.
    /// </summary>
    public class MoveFromRangeStart : MoveBookmark
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MoveFromRangeStart()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the w:moveFromRangeStart start element, and leaves it on
        /// the matching end tag or on the self-closing element.
        /// </summary>
        internal MoveFromRangeStart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Attributes are captured before the skip loop moves the reader.
            string name = reader.XmlReader.GetAttribute("name", Namespace.W);
            string author = reader.XmlReader.GetAttribute("author", Namespace.W);
            string displacedByCustomString = reader.XmlReader.GetAttribute("displacedByCustomXml", Namespace.W);
            string idString = reader.XmlReader.GetAttribute("id", Namespace.W);
            string columnFirstString = reader.XmlReader.GetAttribute("colFirst", Namespace.W);
            string columnLastString = reader.XmlReader.GetAttribute("colLast", Namespace.W);
            string dateString = reader.XmlReader.GetAttribute("date", Namespace.W);

            // Name and Author are assigned even when the attribute is absent, so a missing
            // attribute sets them to null.
            Name = name;
            Author = author;
            
            if(displacedByCustomString != null && displacedByCustomString.Length > 0)
            {
                DisplacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(displacedByCustomString);
            }

            if(idString != null && idString.Length > 0)
            {
                // The id is parsed as a 64-bit value to match Markup.ID. Non-numeric text, or text
                // outside the long range, throws.
                ID = Int64.Parse(idString);
            }

            if(columnFirstString != null && columnFirstString.Length > 0)
            {
                // colFirst and colLast give a table column span. An empty or missing attribute
                // leaves the property as it was.
                FirstColumn = System.Convert.ToInt32(columnFirstString);
            }

            if(columnLastString != null && columnLastString.Length > 0)
            {
                LastColumn = System.Convert.ToInt32(columnLastString);
            }

            if(dateString != null && dateString.Length > 0)
            {
                // Uses the invariant culture, so the same text parses the same way on every
                // machine. Without a date attribute, Date keeps its default.
                Date = DateTime.Parse(dateString, CultureInfo.InvariantCulture);
            }

            while(reader.XmlReader.LocalName != "moveFromRangeStart" || reader.XmlReader.NamespaceURI != Namespace.W || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a list of content elements. A content element is a deep component of a document.
        /// </summary>
        /// <returns>a list of <see cref="IContentElement"/> objects</returns>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>deep copy of this object</returns>
        public MoveFromRangeStart Clone()
        {
            // Copies every property that Parse sets, so a new attribute handled there must also be
            // copied here.
            MoveFromRangeStart copy = new MoveFromRangeStart();

            copy.Author = Author;
            copy.Date = Date;
            copy.DisplacedByCustomXml = this.DisplacedByCustomXml;
            copy.FirstColumn = FirstColumn;
            copy.ID = ID;
            copy.LastColumn = LastColumn;
            copy.Name = Name;
            
            return copy;
        }

        internal override MarkupRange CreateClone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns XML string that represents this object.
        /// </summary>
        /// <returns>XML string that represents this object</returns>
        public override string ToString()
        {
            string xml = "";

            if(Name != null)
            {
                xml += " w:name=\"" + System.Security.SecurityElement.Escape(Name) + "\"";
            }

            if(Author != null)
            {
                xml += " w:author=\"" + System.Security.SecurityElement.Escape(Author) + "\"";
            }

            // Values of -1 and below mean "not set", so FirstColumn 0 still writes colFirst="0".
            if(FirstColumn > -1)
            {
                xml += " w:colFirst=\"" + FirstColumn.ToString() + "\"";
            }

            if(LastColumn > -1)
            {
                xml += " w:colLast=\"" + LastColumn.ToString() + "\"";
            }

            if(ID > -1)
            {
                xml += " w:id=\"" + ID.ToString() + "\"";
            }

            if(DisplacedByCustomXml != DisplacedByCustomXml.None)
            {
                xml += " w:displacedByCustomXml=\"" + EnumHelper.GetString(DisplacedByCustomXml) + "\"";
            }

            // A default Date equals DateTime.MinValue and is left out. The "s" format writes
            // yyyy-MM-ddTHH:mm:ss with no time zone.
            if(Date.CompareTo(DateTime.MinValue) > 0)
            {
                xml += " w:date=\"" + Date.ToString("s",CultureInfo.InvariantCulture) + "\"";
            }

            return "<w:moveFromRangeStart" + xml + " />";
        }
    }
}
