namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class DaylightTimeZoneOffsetPropertyName
    {
        /// <summary>
        /// JSON field names for a daylight-saving offset rule.
        /// </summary>
        public const string Time = "time";

        public const string DayOccurrence = "dayOccurrence";

        public const string DayOfWeek = "dayOfWeek";

        public const string Month = "month";

        public const string Year = "year";

        public const string DaylightBias = "daylightBias";
    }
}
