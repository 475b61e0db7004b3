/*
 * Represents a number:week-of-year element whose only data is an optional calendar attribute. The
 * internal constructor reads it from the reader, and ToString writes it back as a self-closing
 * element.
 */
using System.Xml;
using Independentsoft.Office.Odf.Enums;

namespace Independentsoft.Office.Odf.Styles
{
    public class WeekOfYear
    {
        private string calendar;

        public WeekOfYear()
        {
        }

        internal WeekOfYear(InternalXmlReader reader)
        {
            calendar = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        }

        public WeekOfYear Clone()
        {
            return new WeekOfYear { calendar = calendar };
        }

        public override string ToString()
        {
            string attributes = "";

            // Without a calendar, the element is written with no attributes at all.
            if (calendar != null)
            {
                attributes += " number:calendar=\"" + Util.EncodeEscapeCharacters(calendar) + "\"";
            }

            return "<number:week-of-year" + attributes + "/>";
        }

        public string Calendar
        {
            get { return calendar; }
            set { calendar = value; }
        }
    }
}
