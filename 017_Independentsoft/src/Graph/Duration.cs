/*
 * Represents an ISO 8601 style duration as separate years, months, days, hours, minutes, seconds
 * and milliseconds plus a sign. It is parsed from text such as "-P1Y2M3DT4H5M6.25S" and formatted
 * back by ToString. The string constructor splits the text at "T" into a date part and a time
 * part, then takes off each unit in a fixed order, so M means months before the T and minutes
 * after it. The fields are independent and never normalised: 90 minutes stays Minutes 90 and is
 * not turned into 1 hour 30 minutes. ToString writes only positive fields, so negative values set
 * through the properties do not appear in its output.
 */
using System;
using System.Globalization;

namespace Independentsoft.Graph
{
	public class Duration
	{
        /// <summary>
        /// These are plain backing fields with no checks, so any int, including a negative one, is
        /// accepted.
        /// </summary>
        private int _years;
        public int Years { get { return _years; } set { _years = value; } }

        private int _months;
        public int Months { get { return _months; } set { _months = value; } }

        private int _days;
        public int Days { get { return _days; } set { _days = value; } }

        private int _hours;
        public int Hours { get { return _hours; } set { _hours = value; } }

        private int _minutes;
        public int Minutes { get { return _minutes; } set { _minutes = value; } }

        private int _seconds;
        public int Seconds { get { return _seconds; } set { _seconds = value; } }

        private int _milliseconds;
        public int Milliseconds { get { return _milliseconds; } set { _milliseconds = value; } }

        private bool _isNegative;
        public bool IsNegative { get { return _isNegative; } set { _isNegative = value; } }

        public Duration()
        {
        }

        /// <summary>
        /// The short constructors set only time units; every other field stays 0 and IsNegative
        /// stays false.
        /// </summary>
        public Duration(int hours)
        {
            Hours = hours;
        }

        public Duration(int hours, int minutes)
        {
            Hours = hours;
            Minutes = minutes;
        }

        public Duration(int hours, int minutes, int seconds)
        {
            Hours = hours;
            Minutes = minutes;
            Seconds = seconds;
        }

        /// <summary>
        /// A null string leaves every field at 0, and so does text without a "P", because parsing
        /// starts only after that letter.
        /// </summary>
        public Duration(string duration)
        {
            if (duration != null)
            {
                duration = duration.Trim();

                // A leading minus, as in "-P1D", sets IsNegative while Days still becomes 1, so
                // the sign is kept apart from the unit values.
                if (duration.StartsWith("-", StringComparison.Ordinal))
                {
                    IsNegative = true;
                }

                int index = duration.IndexOf("P", StringComparison.Ordinal);

                if (index != -1)
                {
                    string date;
                    string time;

                    // The first "T" splits the date and time parts; for "P1DT2H" the date part is
                    // "1D" and the time part is "2H".
                    int TIndex = duration.IndexOf("T", StringComparison.Ordinal);

                    if (TIndex != -1)
                    {
                        date = duration.Substring(index + 1, TIndex - index - 1);

                        int yIndex = date.IndexOf("Y", StringComparison.Ordinal);

                        // Each unit is read only when its letter has digits before it (index above
                        // 0), and the parsed prefix is then cut off so the next letter is searched
                        // in what remains: for "1Y2M" the Y step leaves "2M". Text that int.Parse
                        // cannot read, such as "1.5D", throws FormatException.
                        if (yIndex > 0)
                        {
                            string tmpYears = date.Substring(0, yIndex);

                            if (tmpYears.Length > 0)
                            {
                                Years = int.Parse(tmpYears, CultureInfo.InvariantCulture);
                            }

                            date = date.Substring(yIndex + 1);
                        }

                        // Because the date part ends at "T", this M can only mean months; the
                        // minutes M is searched in the time part below.
                        int mIndex = date.IndexOf("M", StringComparison.Ordinal);

                        if (mIndex > 0)
                        {
                            string tmpMonths = date.Substring(0, mIndex);

                            if (tmpMonths.Length > 0)
                            {
                                Months = int.Parse(tmpMonths, CultureInfo.InvariantCulture);
                            }

                            date = date.Substring(mIndex + 1);
                        }

                        int dIndex = date.IndexOf("D", StringComparison.Ordinal);

                        if (dIndex > 0)
                        {
                            string tmpDays = date.Substring(0, dIndex);

                            if (tmpDays.Length > 0)
                            {
                                Days = int.Parse(tmpDays, CultureInfo.InvariantCulture);
                            }
                        }

                        // The time part runs to the end of the string, and any text after the S is
                        // not read.
                        time = duration.Substring(TIndex + 1);

                        int hIndex = time.IndexOf("H", StringComparison.Ordinal);

                        if (hIndex > 0)
                        {
                            string tmpHours = time.Substring(0, hIndex);

                            if (tmpHours.Length > 0)
                            {
                                Hours = int.Parse(tmpHours, CultureInfo.InvariantCulture);
                            }

                            time = time.Substring(hIndex + 1);
                        }

                        int minIndex = time.IndexOf("M", StringComparison.Ordinal);

                        if (minIndex > 0)
                        {
                            string tmpMinutes = time.Substring(0, minIndex);

                            if (tmpMinutes.Length > 0)
                            {
                                Minutes = int.Parse(tmpMinutes, CultureInfo.InvariantCulture);
                            }

                            time = time.Substring(minIndex + 1);
                        }

                        int sIndex = time.IndexOf("S", StringComparison.Ordinal);

                        if (sIndex > 0)
                        {
                            string tmpSeconds = time.Substring(0, sIndex);

                            if (tmpSeconds.Length > 0)
                            {
                                int dotIndex = tmpSeconds.IndexOf(".", StringComparison.Ordinal);

                                // Digits after the dot are read as a fraction of a second: "1.5S"
                                // gives Milliseconds 500.
                                if (dotIndex > 0)
                                {
                                    string tmpSecondsValue = tmpSeconds.Substring(0, dotIndex);
                                    // Fraction digits are padded or cut to exactly three, so
                                    // "6.25S" gives 250 ms and "6.1234S" gives 123, with the
                                    // fourth digit dropped rather than rounded.
                                    string tmpMilliseconds = tmpSeconds.Substring(dotIndex + 1).PadRight(3, '0').Substring(0, 3);

                                    Seconds = int.Parse(tmpSecondsValue, CultureInfo.InvariantCulture);
                                    Milliseconds = int.Parse(tmpMilliseconds, CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    Seconds = int.Parse(tmpSeconds, CultureInfo.InvariantCulture);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a "T", the whole text after "P" is the date part and is read the
                        // same way, while hours, minutes and seconds stay 0.
                        date = duration.Substring(index + 1);

                        int yIndex = date.IndexOf("Y", StringComparison.Ordinal);

                        if (yIndex > 0)
                        {
                            string tmpYears = date.Substring(0, yIndex);

                            if (tmpYears.Length > 0)
                            {
                                Years = int.Parse(tmpYears, CultureInfo.InvariantCulture);
                            }

                            date = date.Substring(yIndex + 1);
                        }

                        int mIndex = date.IndexOf("M", StringComparison.Ordinal);

                        if (mIndex > 0)
                        {
                            string tmpMonths = date.Substring(0, mIndex);

                            if (tmpMonths.Length > 0)
                            {
                                Months = int.Parse(tmpMonths, CultureInfo.InvariantCulture);
                            }

                            date = date.Substring(mIndex + 1);
                        }

                        int dIndex = date.IndexOf("D", StringComparison.Ordinal);

                        if (dIndex > 0)
                        {
                            string tmpDays = date.Substring(0, dIndex);

                            if (tmpDays.Length > 0)
                            {
                                Days = int.Parse(tmpDays, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }
        }

        public override string ToString()
        {
            // The sign comes first, then each positive unit in ISO order, and zero units are left
            // out, so Days 0 with Hours 2 gives "PT2H".
            string duration = (IsNegative ? "-" : "") + "P";

            if (Years > 0)
            {
                duration += Years.ToString() + "Y";
            }

            if (Months > 0)
            {
                duration += Months.ToString() + "M";
            }

            if (Days > 0)
            {
                duration += Days.ToString() + "D";
            }

            // T is added only when some time unit is positive, which keeps "P1D" from becoming
            // "P1DT".
            if (Hours > 0 || Minutes > 0 || Seconds > 0 || Milliseconds > 0)
            {
                duration += "T";
                if (Hours > 0)
                {
                    duration += Hours.ToString() + "H";
                }

                if (Minutes > 0)
                {
                    duration += Minutes.ToString() + "M";
                }

                if (Seconds > 0)
                {
                    if (Milliseconds > 0)
                    {
                        // Milliseconds are written as a three-digit fraction, so Seconds 6 with
                        // Milliseconds 250 gives "6.250S".
                        duration += Seconds.ToString() + "." + Milliseconds.ToString("000") + "S";
                    }
                    else
                    {
                        duration += Seconds.ToString() + "S";
                    }
                }
                else if (Milliseconds > 0)
                {
                    // Only milliseconds set gives "0.<ms>S", with three digits, so 5 becomes
                    // "0.005S".
                    duration += "0." + Milliseconds.ToString("000") + "S";
                }
            }

            // A duration with no positive unit would be only "P", which is not a valid ISO 8601
            // duration, so "P0D" is returned instead; this also drops the minus sign, turning "-P"
            // into "P0D".
            if (duration == "P" || duration == "-P")
            {
                duration = "P0D";
            }

            return duration;
        }
	}
}
