namespace Independentsoft.Msg
{
	/// <summary>
	/// A day of the week index contains a code which represents the occurrence of a recurrence pattern type and day of week.
	/// </summary>
    public enum DayOfWeekIndex
    {
        /// <summary>
        /// Indicates the first occurrence of a specified day.
        /// </summary>
        First, 
        /// <summary>
        /// Indicates the second occurrence of a specified day.
        /// </summary>
        Second,
        /// <summary>
        /// Indicates the third occurrence of a specified day.
        /// </summary>
        Third,
        /// <summary>
        /// Indicates the fourth occurrence of a specified day.
        /// </summary>
        Fourth,
        /// <summary>
        /// Indicates the last occurrence of a specified day.
        /// </summary>
        Last
    }

    /// <summary>
    /// Read-only mapping from the stored occurrence index to DayOfWeekIndex.
    /// </summary>
    internal static class DayOfWeekIndexHelper
    {
        /// <summary>
        /// Codes 1 to 4 pick the matching occurrence. Every other value, including 0 and negatives,
        /// becomes Last, so Last is also the fallback for unexpected input.
        /// </summary>
        internal static DayOfWeekIndex GetDayOfWeekIndex(int status)
        {
            switch (status)
            {
                case 1:
                    return DayOfWeekIndex.First;
                case 2:
                    return DayOfWeekIndex.Second;
                case 3:
                    return DayOfWeekIndex.Third;
                case 4:
                    return DayOfWeekIndex.Fourth;
                default:
                    return DayOfWeekIndex.Last;
            }
        }
    }
}
