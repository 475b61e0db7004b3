/*
 * Holds a start and an end DateTime and tests whether a given time falls strictly between them.
 */
using System;

namespace Independentsoft.Webdav.Exchange
{
    public class DateTimeRange
    {
        private DateTime start;
        private DateTime end;

        public DateTimeRange(DateTime start, DateTime end)
        {
            this.start = start;
            this.end = end;
        }

        public bool Contains(DateTime time)
        {
            // Both bounds are exclusive: a time equal to start or end gives false, and if end is
            // not after start no time is contained.
            if (time.CompareTo(start) > 0 && time.CompareTo(end) < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override string ToString()
        {
            // Both ends use DateTime's default, culture-dependent text.
            return "(start: " + start + ", end: " + end;
        }

        public DateTime Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        public DateTime End
        {
            get
            {
                return end;
            }
            set
            {
                this.end = value;
            }
        }
    }
}
