/*
 * Maps a numeric day code, where 0 is Sunday and 5 is Friday, onto this namespace's DayOfWeek,
 * whose own ordinals start at Monday.
 */
using System;

namespace Independentsoft.Msg
{
    public enum DayOfWeek
    {
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }

    internal static class DayOfWeekHelper
    {
        internal static DayOfWeek GetDayOfWeek(int status)
        {
            switch (status)
            {
                case 0:
                    return DayOfWeek.Sunday;
                case 1:
                    return DayOfWeek.Monday;
                case 2:
                    return DayOfWeek.Tuesday;
                case 3:
                    return DayOfWeek.Wednesday;
                case 4:
                    return DayOfWeek.Thursday;
                case 5:
                    return DayOfWeek.Friday;
                // Every other value, 6 as well as negatives or anything above 6, falls through to
                // Saturday, so no input raises an error.
                default:
                    return DayOfWeek.Saturday;
            }
        }
    }

}
