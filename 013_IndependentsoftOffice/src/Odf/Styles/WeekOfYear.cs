/*
 * Represents the week-of-year part of an ODF date style, holding only an optional calendar name
 * that Clone copies and ToString writes as an attribute.
 */
using System;

namespace Independentsoft.Office.Odf.Styles
{    
    public class WeekOfYear
    {
        private String calendar;

        public WeekOfYear()
        {
        }

        public WeekOfYear Clone()
        {
            WeekOfYear copy = new WeekOfYear();
            copy.calendar = calendar;
            return copy;
        }

        public override String ToString()
        {
            String attributes = "";

            if(calendar != null)
            {
                attributes = attributes + " " + OdfConstants.DataStyle + ":" + OdfConstants.Calendar + "=" + Utilities.Quote(calendar);
            }

            // Always written with an explicit closing tag; without a calendar the element carries
            // no attributes.
            return "<" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleWeekOfYear + attributes + ">" + "</" + OdfConstants.DataStyle + ":" + OdfConstants.DataStyleWeekOfYear + ">";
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
