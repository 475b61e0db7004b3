/*
 * Represents a number:year element that carries a display style and an optional calendar. The
 * internal constructor reads both from the reader, Clone copies both, and ToString writes them
 * back as a self-closing element.
 */
using System.Xml;
using Independentsoft.Office.Odf.Enums;

namespace Independentsoft.Office.Odf.Styles
{
    public class Year
    {
        private DisplayFormat format;
        private string calendar;

        public Year()
        {
        }

        internal Year(InternalXmlReader reader)
        {
            string displayFormatAttribute = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            calendar = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            // A missing or empty style attribute leaves format at its initial value.
            if (displayFormatAttribute != null && displayFormatAttribute.Length > 0)
            {
                format = EnumUtil.ParseDisplayFormat(displayFormatAttribute);
            }
        }

        public Year Clone()
        {
            return new Year { calendar = calendar, format = format };
        }

        public override string ToString()
        {
            string attributes = "";

            // number:style is written only when the format is not NotSet, and it comes before the
            // calendar attribute in the output.
            if (format != DisplayFormat.NotSet)
            {
                attributes += " number:style=\"" + EnumUtil.ParseDisplayFormat(format) + "\"";
            }

            if (calendar != null)
            {
                attributes += " number:calendar=\"" + Util.EncodeEscapeCharacters(calendar) + "\"";
            }

            return "<number:year" + attributes + "/>";
        }

        public DisplayFormat DisplayFormat
        {
            get { return format; }
            set { format = value; }
        }

        public string Calendar
        {
            get { return calendar; }
            set { calendar = value; }
        }
    }
}
