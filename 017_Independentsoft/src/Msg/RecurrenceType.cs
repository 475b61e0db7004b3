using System;

namespace Independentsoft.Msg
{
    /// <summary>
	/// A recurrence type defines the type of the recurring appointment.
	/// </summary>
    public enum RecurrenceType
    {
        /// <summary>
        /// None has no code. It is used for 0 and for codes above 6.
        /// </summary>
        None, 
        /// <summary>
        /// Daily recurrence.
        /// </summary>
        Daily,
        /// <summary>
        /// Weekly recurrence.
        /// </summary>
        Weekly,
        /// <summary>
        /// Monthly recurrence.
        /// </summary>
        Monthly,
        /// <summary>
        /// Yearly recurrence.
        /// </summary>
        Yearly,
        /// <summary>
        /// Monthly nth recurrence.
        /// </summary>
        MonthNth,
        /// <summary>
        /// Yearly nth recurrence.
        /// </summary>
        YearNth
    }

    /// <summary>
    /// Maps recurrence types to stored codes 1 to 6, in the same order as the enum after None.
    /// </summary>
    internal static class RecurrenceTypeHelper
    {
        internal static RecurrenceType GetRecurrenceType(uint status)
        {
            switch (status)
            {
                case 1://day
                    return RecurrenceType.Daily;
                case 2://week
                    return RecurrenceType.Weekly;
                case 3://month
                    return RecurrenceType.Monthly;
                case 4://year
                    return RecurrenceType.Yearly;
                case 5://nth month
                    return RecurrenceType.MonthNth;
                case 6://nth year
                    return RecurrenceType.YearNth;
                default:
                    return RecurrenceType.None;
            }
        }

        /// <summary>
        /// None is written as 0, which reads back as None, so the round trip holds.
        /// </summary>
        internal static uint Convert(RecurrenceType status)
        {
            switch (status)
            {
                case RecurrenceType.Daily:
                    return 1;
                case RecurrenceType.Weekly:
                    return 2;
                case RecurrenceType.Monthly:
                    return 3;
                case RecurrenceType.Yearly:
                    return 4;
                case RecurrenceType.MonthNth:
                    return 5;
                case RecurrenceType.YearNth:
                    return 6;
                default:
                    return 0;
            }
        }
    }
}
