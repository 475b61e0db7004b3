/*
 * Holds an era's display format and calendar name. ToString writes each attribute only when it is
 * set: format when it is not None, and display-calendar when it is non-null, with its text passed
 * through Util.EncodeEscapeCharacters. Clone copies both fields into a new instance.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public class Era
	{
        private DisplayFormat format = DisplayFormat.None;
        private string displayCalendar;

		public Era()
		{
		}

		internal Era(InternalXmlReader reader)
		{
		}

        public Era Clone()
        {
            Era copy = new Era();
            copy.displayCalendar = displayCalendar;
            copy.format = format;
			return copy;
        }

        public override String ToString()
		{
            string elementString = "";

            // The format is compared against None, the field's initial value, so an Era that was
            // never given a format writes no format attribute.
            if (format != Independentsoft.Office.Odf.Styles.DisplayFormat.None)
            {
                elementString = elementString + " format=\"" + EnumUtil.ParseDisplayFormat(format) + "\"";
            }

            if (displayCalendar != null)
            {
                elementString = elementString + " display-calendar=\"" + Util.EncodeEscapeCharacters(displayCalendar) + "\"";
            }

            return "<Era " + elementString + "/>";
		}

        public DisplayFormat DisplayFormat
        {
            get { return format; }
            set { this.format = value; }
        }

        public string Calendar
        {
            get { return displayCalendar; }
            set { this.displayCalendar = value; }
        }
	}
}
