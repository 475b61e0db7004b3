/*
 * Holds the style and calendar of a `number:day` element. The internal constructor reads both
 * attributes from the current reader node, `Clone` copies them, and `ToString` writes them back as
 * a self-closing tag.
 */
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Odf.Styles
{
    public class Day
    {
        private DisplayFormat format;
        private string calendar;

        public Day()
        {
        }

        internal Day(InternalXmlReader reader)
        {
            string formatInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            calendar = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            // An empty or absent `style` leaves `format` at its default. `calendar` is kept
            // exactly as read, and it is null when the attribute is absent.
            if (formatInput != null && formatInput.Length > 0)
            {
                format = EnumUtil.ParseDisplayFormat(formatInput);
            }
        }

        public Day Clone()
        {
            Day dayCopy = new Day();
            dayCopy.calendar = calendar;
            dayCopy.format = format;

            return dayCopy;
        }

        /// <summary>
        /// Either attribute is left out when unset. With `format` equal to `None` and `calendar`
        /// null, the result is `&lt;number:day/&gt;`.
        /// </summary>
        public override string ToString()
        {
            string day = "";

            if (format != DisplayFormat.None)
            {
                day += " number:style=\"" + EnumUtil.ParseDisplayFormat(format) + "\"";
            }

            if (calendar != null)
            {
                day += " number:calendar=\"" + Util.EncodeEscapeCharacters(calendar) + "\"";
            }
            return "<number:day" + day + "/>";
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
