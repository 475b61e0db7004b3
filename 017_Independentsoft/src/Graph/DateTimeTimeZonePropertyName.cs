namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class DateTimeTimeZonePropertyName
    {
        /// <summary>
        /// The Time member maps to the key "dateTime", not "time".
        /// </summary>
        public const string Time = "dateTime";

        public const string TimeZoneName = "timeZone";
    }
}
