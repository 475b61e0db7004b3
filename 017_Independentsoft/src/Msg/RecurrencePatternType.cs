namespace Independentsoft.Msg
{
	/// <summary>
	/// A recurrence pattern type contains a value which represents how often the appointment recurs.
	/// </summary>
    public enum RecurrencePatternType
    {
        /// <summary>
        /// The appointment recurs daily.
        /// </summary>
        Day, 
        /// <summary>
        /// The appointment recurrs weekly.
        /// </summary>
        Week,
        /// <summary>
        /// The appointment recurs monthly.
        /// </summary>
        Month,
        /// <summary>
        /// The appointment recurs on the last day of the month.
        /// </summary>
        MonthEnd,
        /// <summary>
        /// The appointment recurs monthly on a certain day, such as every second Monday.
        /// </summary>
        MonthNth,
        /// <summary>
        /// The appointment recurs monthly (according to the Hijri calendar).
        /// </summary>
        HijriMonth,
        /// <summary>
        /// The appointment recurs monthly on the last day of the month (according to the Hijri calendar).
        /// </summary>
        HijriMonthEnd,
        /// <summary>
        /// The appointment recurs monthly on a particular day, for example, every second Monday in October (according to the Hijri calendar).
        /// </summary>
        HijriMonthNth
    }

    /// <summary>
    /// Read-only mapping from the stored pattern type.
    /// </summary>
    internal static class RecurrencePatternTypeHelper
    {
        /// <summary>
        /// Codes 0 to 2 follow enum order, 3 is MonthNth and 4 MonthEnd. The Hijri variants use 10 and 12, and every
        /// remaining code, whether unknown or intended, falls to HijriMonthNth, so a bad value is
        /// read as a Hijri pattern.
        /// </summary>
        internal static RecurrencePatternType GetRecurrencePatternType(short status)
        {
            switch (status)
            {
                case 0:
                    return RecurrencePatternType.Day;
                case 1:
                    return RecurrencePatternType.Week;
                case 2:
                    return RecurrencePatternType.Month;
                case 3:
                    return RecurrencePatternType.MonthNth;
                case 4:
                    return RecurrencePatternType.MonthEnd;
                case 10:
                    return RecurrencePatternType.HijriMonth;
                case 12:
                    return RecurrencePatternType.HijriMonthEnd;
                default:
                    return RecurrencePatternType.HijriMonthNth;
            }
        }
    }

}
