namespace Independentsoft.Graph
{
    /// <summary>
    /// Index of the occurrence of a day within the month.
    /// </summary>
    public enum DayOfWeekIndex
    {
        /// <summary>
        /// First.
        /// </summary>
        First,

        /// <summary>
        /// Second.
        /// </summary>
        Second,

        /// <summary>
        /// Third.
        /// </summary>
        Third,

        /// <summary>
        /// Fourth.
        /// </summary>
        Fourth,

        /// <summary>
        /// Last.
        /// </summary>
        Last,

        /// <summary>
        /// None.
        /// </summary>
        None
    }
}
