/*
 * Parses and formats the date-and-time value of a date header line, keeping a DateTime and a zone
 * label side by side. The string constructor runs ProcessDate, which splits off the zone token,
 * strips the header name and parses the rest, then GetTimeZone turns some numeric offsets into
 * letter labels. ToString writes the date in a fixed invariant-culture pattern followed by the
 * zone, filling in the local UTC offset when none was set.
 */
using System;
using System.Globalization;

namespace Independentsoft.Sip
{
    public class Date
    {
        private DateTime dateTime;
        private string timeZone;

        #region Constructors

        /// <summary>
        /// The zone stays null here, so ToString later supplies the local offset.
        /// </summary>
        public Date()
        {
            dateTime = DateTime.Now;
        }


        public Date(string date)
        {
            ProcessDate(date);
        }


        public Date(DateTime dateTime)
        {
            this.dateTime = dateTime;
        }


        public Date(DateTime dateTime,string timeZone)
        {
            this.dateTime = dateTime;
            this.timeZone = timeZone;
        }

        #endregion

        /// <summary>
        /// Expects a whole header line, for example "Date: Sat, 13 Nov 2010 23:29:00 GMT": the zone
        /// becomes "GMT" and the parsed text becomes "Sat, 13 Nov 2010 23:29:00".
        /// </summary>
        private void ProcessDate(string line)
        {
            string tmp = line.Trim();
            line = tmp;

            // Only lowercase "utc" is matched; the space it becomes lets the split below treat the
            // next text as the zone token.
            if (line.IndexOf("utc") > -1)
            {
                line = line.Replace("utc", " ");
            }

            int firstIndex = line.IndexOf("-");
            int lastIndex = line.LastIndexOf("-");

            // A single dash is taken as a zone offset like "-0500"; a colon goes three characters
            // in, giving "-05:00". With no dash, nothing is inserted.
            if (firstIndex > -1 && firstIndex == lastIndex)
            {
                line = line.Insert(firstIndex + 3, ":");
            }

            // The last space separates the zone; with no space, tzIndex is -1 and Substring(0, -1)
            // throws ArgumentOutOfRangeException.
            int tzIndex = line.LastIndexOf(" ");

            string l = "";
            string tz = "";
            int colonIndex = 0;

            tz = line.Substring(tzIndex + 1);
            l = line.Substring(0,tzIndex);

            // Cutting at the first colon drops the header name, since it comes before the time's
            // own colons.
            colonIndex = l.IndexOf(":");
            l = l.Substring(colonIndex + 1);

            l = l.Trim();

            dateTime = DateTime.Parse(l);

            timeZone = GetTimeZone(tz);
        }


        /// <summary>
        /// Only four-digit offsets listed below get a label, and the first matching branch wins;
        /// anything else, such as "GMT" or "-05:00", is returned unchanged.
        /// </summary>
        private static string GetTimeZone(string value)
        {
            if (value == "+1200" || value == "-1200" || value == "+1300" || value == "-1100")
            {
               return "IDLW";
            }
            else if (value == "+1100" || value == "-1100")
            {
                return "NZT";
            }
            else if (value == "+1000")
            {
                return "SBT";
            }
            else if (value == "-1000" || value == "+0900")
            {
                return "GST";
            }
            else if (value == "-0900" || value == "+0800")
            {
                return "JST";
            }
            else if (value == "-0800")
            {
                return "CCT";
            }
            else if (value == "+0700")
            {
                return "MST";
            }
            else if (value == "-0700")
            {
                return "BST";
            }
            else if (value == "+0600")
            {
                return "ABS";
            }
            else if (value == "-0600")
            {
                return "AFT";
            }
            else 
            {
                return value;
            }
        }

        public override string ToString()
        {
            string timeZoneSign = "";

            // For a local offset of +05:30, the label becomes "+0530".
            if (timeZone == null)
            {
                TimeSpan span = System.TimeZone.CurrentTimeZone.GetUtcOffset(dateTime);

                if (span.Hours < 0)
                {
                    timeZoneSign = "-";
                }
                else
                {
                    timeZoneSign = "+";
                }

                // Storing the result means later calls and the TimeZone property return this same
                // label.
                this.timeZone = timeZoneSign + Math.Abs(span.Hours).ToString("d2") + Math.Abs(span.Minutes).ToString("d2");
            }

            // Gives output such as "Sat, 13 Nov 2010 23:29:00 +0530", with English day and month
            // names whatever the current culture.
            return dateTime.ToString("ddd, dd MMM yyyy HH:mm:ss", CultureInfo.InvariantCulture) + " " + timeZone;
        }


        #region Properties        

        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }


        public string TimeZone
        {
            get { return timeZone; }
            set { timeZone = value; }
        }

        #endregion
	}
}
