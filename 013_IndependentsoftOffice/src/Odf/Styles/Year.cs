/*
 * Represents the year part of an ODF date style, with an optional display format and calendar.
 * Clone copies both values, and ToString writes them as attributes of an element that has no
 * content.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{    
    public class Year
    {
        private String calendar;
        /// <summary>
        /// None marks the display format as unset and keeps the attribute out of ToString's output.
        /// </summary>
        private DisplayFormat displayFormat = DisplayFormat.None;

        public Year()
        {
        }

        public Year Clone()
        {
            Year copy = new Year();
            copy.calendar = calendar;
            copy.displayFormat = displayFormat;
            return copy;
        }

        public override String ToString()
        {
            String attributes = "";

            // The display format is written before the calendar. For example, with only a calendar
            // set, the output has that single attribute followed by an explicit closing tag.
            if(displayFormat != DisplayFormat.None)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.DisplayFormat + "=" + Utilities.Quote(OdfEnumValueConverter.ToString(displayFormat));
            }

            if(calendar != null)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.Calendar + "=" + Utilities.Quote(calendar);
            }

            return "<" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleYear + attributes + ">" + "</" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleYear + ">";
        }

        public DisplayFormat DisplayFormat
        {
            get
            {
                return displayFormat;
            }
            set
            {
               this.displayFormat = value;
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
                this.calendar = value;
            }
        }
    }
}
