namespace Independentsoft.Msg
{
	/// <summary>
	/// A recurrence end type contains a value indicating when a recurrence ends.
	/// </summary>
    public enum RecurrenceEndType
    {
        /// <summary>
        /// The appointment ends on a specified date.
        /// </summary>
        EndAfterDate,
        /// <summary>
        /// The appointment ends after a specified number of occurrences.
        /// </summary>
        EndAfterNOccurrences,
        /// <summary>
        /// The appointment does not end.
        /// </summary>
        NeverEnd
    }

    /// <summary>
    /// Read-only mapping from the stored end-type code.
    /// </summary>
    internal static class RecurrenceEndTypeHelper
    {
        /// <summary>
        /// Only 8225 and 8226 are recognised. Any other code becomes NeverEnd, which is also the
        /// fallback for unknown values.
        /// </summary>
        internal static RecurrenceEndType GetRecurrenceEndType(int status)
        {
            switch (status)
            {
                case 8225:
                    return RecurrenceEndType.EndAfterDate;
                case 8226:
                    return RecurrenceEndType.EndAfterNOccurrences;
                default:
                    return RecurrenceEndType.NeverEnd;
            }
        }
    }
}
