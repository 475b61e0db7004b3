using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Represents the beginning of a moveTo range in a tracked move operation during which any inline content moved will be covered. The moveToRangeStart element is considered to enclose all inline-level content between this location and its respective end point. The following inline-level content is considered to be covered: ContentBlockContent rPr moveFrom moveTo moveFromRangeStart moveFromRangeEnd moveToRangeStart moveToRangeEnd customXml del ins subDoc textbox.
	/// </summary>
	public class MoveToRangeStart : MoveBookmark
	{
        /// <summary>
        /// Default constructor.
        /// </summary>
		public MoveToRangeStart() 
		{
		}

        /// <summary>
        /// Reads every attribute of a moveToRangeStart element in turn; a value that is absent or
        /// empty keeps the default of its property.
        /// </summary>
        internal MoveToRangeStart(InternalXmlReader reader)
        {
            string mainTagLocalName = "moveToRangeStart";

            if (reader.XmlReader.HasAttributes)
            {
                string attributeValue = reader.XmlReader.GetAttribute("displacedByCustomXml", Namespace.W);

                if (attributeValue != null && attributeValue.Length > 0)
                {
                    DisplacedByCustomXml = EnumHelper.GetDisplacedByCustomXml(attributeValue);
                }

                attributeValue = reader.XmlReader.GetAttribute("id", Namespace.W);

                if (attributeValue != null && attributeValue.Length > 0)
                {
                    // Int64.Parse uses the current culture and throws on a malformed or
                    // out-of-range id.
                    ID = Int64.Parse(attributeValue);
                }

                attributeValue = reader.XmlReader.GetAttribute("colFirst", Namespace.W);
                
                if (attributeValue != null && attributeValue.Length > 0)
                {
                    FirstColumn = Util.ParseInt(attributeValue);
                }

                attributeValue = reader.XmlReader.GetAttribute("colLast", Namespace.W);

                if (attributeValue != null && attributeValue.Length > 0)
                {
                    LastColumn = Util.ParseInt(attributeValue);
                }

                attributeValue = reader.XmlReader.GetAttribute("name", Namespace.W);

                // Name and Author are copied as they are, so a missing attribute becomes null, and
                // ToString then leaves it out.
                Name = attributeValue;

                attributeValue = reader.XmlReader.GetAttribute("author", Namespace.W);

                Author = attributeValue;

                attributeValue = reader.XmlReader.GetAttribute("date", Namespace.W);

                if (attributeValue != null && attributeValue.Length > 0)
                {
                    Date = DateTime.Parse(attributeValue, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                }
            }

            // Skips ahead to the element's own end tag, or stops on a self-closing element,
            // leaving the reader on this element.
            while (!(reader.XmlReader.LocalName == mainTagLocalName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the list of content objects (paragraphs, tables etc.) of this object.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            // A range start holds no content, so a new empty list is returned on every call.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Return a copy of this object.
        /// </summary>
        public MoveToRangeStart Clone()
        {
            // All seven fields set by the reading constructor are copied, so a clone writes out
            // the same markup as the source.
            MoveToRangeStart moveToRangeStart = new MoveToRangeStart();
            moveToRangeStart.Author = Author;
            moveToRangeStart.Date = Date;
            moveToRangeStart.DisplacedByCustomXml = DisplacedByCustomXml;
            moveToRangeStart.FirstColumn = FirstColumn;
            moveToRangeStart.ID = ID;
            moveToRangeStart.LastColumn = LastColumn;
            moveToRangeStart.Name = Name;

            return moveToRangeStart;
        }

        /// <summary>
        /// Lets code that holds only a MarkupRange get a copy of the right type.
        /// </summary>
        internal override MarkupRange CreateClone()
        {
            return this.Clone();
        }

        /// <summary>
        ///  Returns the XML representation of this object.
        /// </summary>
        public override string ToString()
        {
            string xml = "";
           
            if (Name != null)
            {
                xml = xml + " w:name=\"" + Util.EncodeEscapeCharacters(Name) + "\"";
            }
        
            if (Author != null)
            {
                xml = xml + " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            // A column index of -1 or less counts as unset and is left out, so 0 is still written.
            if (FirstColumn > -1)
            {
                xml = xml + " w:colFirst=\"" + FirstColumn.ToString() + "\"";
            }

            if (LastColumn > -1)
            {
                xml = xml + " w:colLast=\"" + LastColumn.ToString() + "\"";
            }

            if (ID > -1)
            {
                xml = xml + " w:id=\"" + ID.ToString() + "\"";
            }
            if(DisplacedByCustomXml != DisplacedByCustomXml.None)
            {
                xml = xml + " w:displacedByCustomXml=\"" + EnumHelper.GetString(DisplacedByCustomXml) + "\"";
            }
                 
            // DateTime.MinValue means no date, so only a later value is written.
            if (Date.CompareTo(DateTime.MinValue) > 0)
            {
                // Always given a literal Z suffix whatever the Kind of Date; for example
                // 2021-05-06 07:08:09 becomes "2021-05-06T07:08:09Z".
                xml = xml + " w:date=\"" + Date.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) + "\"";
            }  

            // Always written as a self-closing element.
            return "<w:moveToRangeStart" + xml + "/>\n";
        }       
    }
}
