/*
 * Holds one date-group item, made of a grouping kind plus optional year, month, day, hour, minute
 * and second numbers, and writes it as a self-closing dateGroupItem XML element. An unset part is
 * marked by DateTimeGrouping.None or by -1, and ToString leaves any unset part out. Clone copies
 * all seven fields into a new instance, so the copy can be changed without affecting the source.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
namespace Independentsoft.Office.Spreadsheet
{
    public class DateGroupItem
    {
        public DateGroupItem()
        {
 
        }

        public DateGroupItem Clone()
        {
            DateGroupItem dateGroupItem   = new DateGroupItem();
            
            // Every field is a value type, so plain assignment gives the clone its own copy of
            // each value.
            dateGroupItem.dateTimeGrouping = dateTimeGrouping;
            dateGroupItem.day              = day;
            dateGroupItem.hour             = hour;
            dateGroupItem.minute           = minute;
            dateGroupItem.month            = month;
            dateGroupItem.second           = second;
            dateGroupItem.year             = year;

            return dateGroupItem;
        }

        public override string ToString()
        {
            string dateGroupItemAttributes = "";
 
            // Attributes are appended in a fixed order: grouping, day, hour, minute, month,
            // second, then year, which is not calendar order.
            if (dateTimeGrouping != DateTimeGrouping.None)
            {
                dateGroupItemAttributes += " dateTimeGrouping=\"" + SpreadsheetEnumUtil.ParseDateTimeGrouping(dateTimeGrouping) + "\"";
            }

            // Zero counts as set. Only values above -1 are written, so Day = 0 gives day="0",
            // while -1 or any lower value is left out.
            if(day > -1)
            {
                dateGroupItemAttributes += " day=\"" + day.ToString() + "\"";
            }
    
            if(hour > -1)
            {
                dateGroupItemAttributes += " hour=\"" + hour.ToString() + "\"";
            }

            if(minute > -1)
            {
                dateGroupItemAttributes += " minute=\"" + minute.ToString() + "\"";
            }

            if(month > -1)
            {
                dateGroupItemAttributes += " month=\"" + month.ToString() + "\"";
            }

            if(second > -1)
            {
                dateGroupItemAttributes += " second=\"" + second.ToString() + "\"";
            }

            if(year > -1)
            {
                dateGroupItemAttributes += " year=\"" + year.ToString() + "\"";
            }

            // For example, Day = 5 and Month = 3 with everything else unset gives <dateGroupItem
            // day="5" month="3"/>.
            return "<dateGroupItem" + dateGroupItemAttributes + "/>";
        }

        /// <summary>
        /// The setters do no range checks, so setting a part back to -1 (or None) is how a caller
        /// marks it absent again.
        /// </summary>
        private DateTimeGrouping dateTimeGrouping    = DateTimeGrouping.None;
        private int day                   = -1;
        private int hour                  = -1;
        private int minute                = -1;
        private int month                 = -1;
        private int second                = -1;
        private int year                  = -1;

        public DateTimeGrouping DateTimeGrouping
        {
            get { return dateTimeGrouping; }
            set { dateTimeGrouping = value;}
        }

        public int Day
        {
            get { return day; }
            set { day = value ;}
        }

        public int Hour
        {
            get { return hour; }
            set { hour = value; }
        }

        public int Minute
        {
            get { return minute; }
            set { minute = value; }
        }

        public int Month
        {
            get { return month; }
            set { month = value; }
        }

        public int Second
        {
            get { return second; }
            set { second = value; }
        }

        public int Year
        {
            get { return year; }
            set { year = value; }
        }
    }
}
