/*
 * Represents the day part of a date format and writes it back as a self-closing number:day
 * element, whose style and calendar attributes appear only when they are set.
 */
using System.Text;

namespace Independentsoft.Office.Odf.Styles
{
    public class Day
    {
        private DisplayFormat displayForamt = DisplayFormat.None;
        private string         calendar;

        public Day()
        {

        }

        /// <summary>
        /// A shallow copy is enough here, because one field is an enum and the other is an
        /// immutable string.
        /// </summary>
        public Day Clone()
        {
            return new Day() { calendar = calendar, displayForamt = displayForamt};
        }

        public override string ToString()
        {
            // With DisplayFormat None and Calendar null nothing is appended, so the result is
            // "<number:day />".
            string xml = "";

            if (displayForamt != DisplayFormat.None )
            {
                xml += " " + "number:style=" + "\"" + StyleEnumUtil.GetString(displayForamt) + "\"";
            }

            if (calendar != null)
            {
                xml += " " + "number:calendar=" + "\"" + StyleUtil.EncodeEscapeCharacters(calendar) + "\"";
            }

            return "<number:day" + xml + " />";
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
