/*
 * Represents the weekday part of a date format in the same shape as the day element, and writes it
 * as a self-closing number:day-of-week element with optional style and calendar attributes.
 */
using System.Text;

namespace Independentsoft.Office.Odf.Styles
{
    public class DayOfWeek
    {
        /// <summary>
        /// None is the unset marker, and ToString leaves out number:style while the format stays
        /// None.
        /// </summary>
        private DisplayFormat displayForamt = DisplayFormat.None;
        private string         calendar;

        public DayOfWeek()
        {

        }

        public DayOfWeek Clone()
        {
            return new DayOfWeek() { calendar = calendar, displayForamt = displayForamt};
        }

        public override string ToString()
        {
            // Setting only Calendar yields a single number:calendar attribute; its value is passed
            // through EncodeEscapeCharacters before it goes inside the quotes.
            string xml = "";

            if (displayForamt != DisplayFormat.None )
            {
                xml += " " + "number:style=" + "\"" + StyleEnumUtil.GetString(displayForamt) + "\"";
            }

            if (calendar != null)
            {
                xml += " " + "number:calendar=" + "\"" + StyleUtil.EncodeEscapeCharacters(calendar) + "\"";
            }

            return "<number:day-of-week" + xml + " />";
        }

        public DisplayFormat DisplayFormat
        {
            get { return displayForamt; }
            set { displayForamt = value; }
        }

        public string Calendar
        {
            get { return calendar; }
            set { calendar = value; }
        }
    }
}
