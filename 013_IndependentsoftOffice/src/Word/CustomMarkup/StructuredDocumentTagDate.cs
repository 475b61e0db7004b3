using System;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Word.CustomMarkup
{
    /// <summary>
    /// Specifies that a date is associated with a custom markup.
    /// </summary>
    public class StructuredDocumentTagDate
    {
        CalendarType calendarType = CalendarType.None;
        string dateString;
        string dateLanguageString;
        DateTime lastKnownDate;
        DateMappingType dateMap = DateMappingType.None;

        /// <summary>
        /// Gets or sets the calendar type used by the current date.
        /// </summary>
        public CalendarType Calendar
        {
            get { return calendarType; }
            set { calendarType = value; }
        }

        /// <summary>
        /// Gets or sets the format of the date.
        /// </summary>
        public string DisplayMask
        {
            get { return dateString; }
            set { dateString = value; }
        }

        /// <summary>
        /// Gets or sets the language identifier that controls the language used for displaying this date.
        /// </summary>
        public string Language
        {
            get { return dateLanguageString; }
            set { dateLanguageString = value; }
        }

        /// <summary>
        /// Gets or sets the XML format used to store the current date.
        /// </summary>
        public DateMappingType StoreMappedDate
        {
            get { return dateMap; }
            set { dateMap = value; }
        }

        /// <summary>
        /// Gets or sets the last known value of this date.
        /// </summary>
        public DateTime LastKnownDate
        {
            get { return lastKnownDate; }
            set { lastKnownDate = value; }
        }

        /// <summary>
        /// Initializes a new instance of the StructuredDocumentTagDate class.
        /// </summary>
        public StructuredDocumentTagDate()
        {
        }

        /// <summary>
        /// Expects the reader on the date element, as its fullDate attribute is read first.
        /// </summary>
        internal StructuredDocumentTagDate(InternalXmlReader reader)
        {
            ParseFromXml(reader);
        }

        private void ParseFromXml(InternalXmlReader reader)
        {
            // fullDate is read from the date element itself before the loop moves the reader past
            // it.
            string fullDate = reader.XmlReader.GetAttribute("fullDate", Namespace.W);

            if (fullDate != null)
            {
                if (fullDate.Length > 0)
                {
                    // A non-empty fullDate that DateTime.Parse cannot read throws FormatException,
                    // ending construction; an empty or missing one leaves DateTime.MinValue.
                    lastKnownDate = DateTime.Parse(fullDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
                }
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "calendar" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    // A missing or empty val keeps the previous calendar type, which starts as
                    // None.
                    if ((val != null) && (val.Length > 0))
                    {
                        calendarType = global::WordEnumConverter.ParseCalendarType(val);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dateFormat" && reader.XmlReader.NamespaceURI == Namespace.W)//ST_String
                {
                    dateString = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lid" && reader.XmlReader.NamespaceURI == Namespace.W)//ST_Lang
                {
                    dateLanguageString = reader.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "storeMappedDataAs" && reader.XmlReader.NamespaceURI == Namespace.W)//ST_DateMappingType
                {
                    string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                    if ((val != null) && (val.Length > 0))
                    {
                        dateMap = global::WordEnumConverter.ParseDateMappingType(val);
                    }
                }                

                // The loop ends only on the date end tag or an empty date element; an empty date
                // element stops at once after its fullDate is read.
                if (reader.XmlReader.LocalName == "date" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the current instance of the StructuredDocumentTagDate class.
        /// </summary>
        public StructuredDocumentTagDate Clone()
        {
            StructuredDocumentTagDate date = new StructuredDocumentTagDate();
            date.calendarType = this.calendarType;
            date.dateString = this.dateString;
            date.dateLanguageString = this.dateLanguageString;
            date.lastKnownDate = this.lastKnownDate;
            date.dateMap = this.dateMap;
            return date;
        }
		
        /// <summary>
        /// Returns a string representation of a date associated with a custom markup.
        /// </summary>
        public override string ToString()
        {
            string result = "";

            // DateTime.MinValue marks an unknown date, so fullDate is written only for a later
            // value.
            if (lastKnownDate.CompareTo(DateTime.MinValue) > 0)
            {
                // The date is formatted with a literal Z and no UTC conversion, so a local time is
                // written with its clock value unchanged, e.g. 14:30 local becomes
                // "2024-01-05T14:30:00Z".
                result = result + "<w:date w:fullDate=\"" + lastKnownDate.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "\">";
            }
            else
            {
                // Assignment rather than append: result is still empty here, so the two branches
                // both start the element.
                result = "<w:date>";
            }

            if (dateString != null)
            {
                result = result + "<w:dateFormat w:val=\"" + Util.EncodeEscapeCharacters(dateString) + "\" />";
            }

            if (dateLanguageString != null)
            {
                result = result + "<w:lid w:val=\"" + Util.EncodeEscapeCharacters(dateLanguageString) + "\" />";
            }

            // None is the unset state; that element is left out rather than written with a value.
            if (dateMap != DateMappingType.None)
            {
                result = result + "<w:storeMappedDataAs w:val=\"" + global::WordEnumConverter.FormatDateMappingType(dateMap) + "\" />";
            }

            if (calendarType != CalendarType.None)
            {
                result = result + "<w:calendar w:val=\"" + global::WordEnumConverter.FormatCalendarType(calendarType) + "\" />";
            }

            result += "</w:date>";
            return result;
        }
    }
}
