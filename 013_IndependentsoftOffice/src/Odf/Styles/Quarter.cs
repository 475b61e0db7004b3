/*
 * Represents the quarter part of a date style as a display format and an optional calendar name.
 * Clone copies both fields, and ToString writes them as a self-closing number:quarter element.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
    public class Quarter
    {
        private DisplayFormat displayFormat = DisplayFormat.None;
        private String calendar;

        public Quarter()
        {
        }

        internal Quarter(InternalXmlReader reader)
        {
        }

        public Quarter Clone()
        {
            Quarter quarter = new Quarter();
            quarter.calendar = calendar;
            quarter.displayFormat = displayFormat;

            return quarter;
        }

        public override String ToString()
        {
            String value = "";

            // Any value other than Long, including the default None, adds this attribute through
            // EnumUtil.ParseDisplayFormat.
            if (displayFormat != DisplayFormat.Long)
            {
                value += " number:display-factor=\"" + EnumUtil.ParseDisplayFormat(displayFormat) + "\"";
            }

            // A null calendar omits the attribute; otherwise the value goes through
            // Util.EncodeEscapeCharacters before it is written.
            if (calendar != null)
            {
                value += " number:calendar=\"" + Util.EncodeEscapeCharacters(calendar) + "\"";
            }

            return "<number:quarter" + value + "/>";
        }

        public DisplayFormat DisplayFormat
        {
            get
            {
                return displayFormat;
            }
            set
            {
                displayFormat = value;
            }
        }

        public String Calendar
        {
            get
            {
                return calendar;
            }
            set
            {
                calendar = value;
            }
        }
    }
}
