/*
 * Holds the style and calendar of a `number:day-of-week` element. The internal constructor reads
 * both attributes from the current node, `Clone` copies them into a new instance, and `ToString`
 * writes them as a self-closing tag.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public class DayOfWeek
    {
        private DisplayFormat format;
        private string calendar;

        public DayOfWeek()
        {
        }

        internal DayOfWeek(InternalXmlReader reader)
        {
            string formatInput = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            calendar = reader.XmlReader.GetAttribute("calendar", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            // The format is parsed only when the `style` attribute is present and non-empty.
            // Otherwise it stays at its default.
            if (formatInput != null && formatInput.Length > 0)
            {
                format = EnumUtil.ParseDisplayFormat(formatInput);
            }
        }

        public DayOfWeek Clone()
        {
            DayOfWeek dayOfWeekCopy = new DayOfWeek();
            dayOfWeekCopy.calendar = calendar;
            dayOfWeekCopy.format = format;

            return dayOfWeekCopy;
        }

        /// <summary>
        /// `number:style` is left out when the format is `None`, and `number:calendar` is left out
        /// when the calendar is null. With neither set, the result is
        /// `&lt;number:day-of-week/&gt;`.
        /// </summary>
        public override string ToString()
        {
            string dayOfWeek = "";

            if (format != DisplayFormat.None)
            {
                dayOfWeek += " number:style=\"" + EnumUtil.ParseDisplayFormat(format) + "\"";
            }

            if (calendar != null)
            {
                dayOfWeek += " number:calendar=\"" + Util.EncodeEscapeCharacters(calendar) + "\"";
            }
            return "<number:day-of-week" + dayOfWeek + "/>";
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
