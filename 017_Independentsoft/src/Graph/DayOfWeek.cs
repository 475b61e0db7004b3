namespace Independentsoft.Graph
{
    /// <summary>
    /// Specifies on which day of the week the event occurs.
    /// </summary>
    public enum DayOfWeek
    {
        /// <summary>
        /// Sunday
        /// </summary>
        Sunday,

        /// <summary>
        /// Monday
        /// </summary>
        Monday,

        /// <summary>
        /// Tuesday
        /// </summary>
        Tuesday,

        /// <summary>
        /// Wednesday
        /// </summary>
        Wednesday,

        /// <summary>
        /// Thursday
        /// </summary>
        Thursday,

        /// <summary>
        /// Friday
        /// </summary>
        Friday,

        /// <summary>
        /// Saturday
        /// </summary>
        Saturday,

        /// <summary>
        /// None
        /// </summary>
        None
    }
}
