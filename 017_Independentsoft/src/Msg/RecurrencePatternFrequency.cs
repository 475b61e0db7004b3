namespace Independentsoft.Msg
{
	/// <summary>
	/// A recurrence pattern frequency contains numeric code which represents the unit of time between occurrences.
	/// </summary>
    public enum RecurrencePatternFrequency
    {
        /// <summary>
        /// The value is 1 day.
        /// </summary>
        Daily,
        /// <summary>
        /// The value is 1 week.
        /// </summary>
        Weekly,
        /// <summary>
        /// The value is 1 month.
        /// </summary>
        Monthly,
        /// <summary>
        /// The value is 1 year.
        /// </summary>
        Yearly
    }

    /// <summary>
    /// Read-only mapping with no Convert back to a code.
    /// </summary>
    internal static class RecurrencePatternFrequencyHelper
    {
        /// <summary>
        /// Only 8202, 8203 and 8204 are recognised. Every other code, including 0, falls to Yearly,
        /// so an unknown value cannot be told apart from a real yearly frequency.
        /// </summary>
        internal static RecurrencePatternFrequency GetRecurrencePatternFrequency(short status)
        {
            switch (status)
            {
                case 8202:
                    return RecurrencePatternFrequency.Daily;
                case 8203:
                    return RecurrencePatternFrequency.Weekly;
                case 8204:
                    return RecurrencePatternFrequency.Monthly;
                default:
                    return RecurrencePatternFrequency.Yearly;
            }
        }
    }
}
