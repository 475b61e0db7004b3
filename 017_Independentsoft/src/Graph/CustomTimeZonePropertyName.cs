namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class CustomTimeZonePropertyName
    {
        /// <summary>
        /// JSON field names for a custom time zone.
        /// </summary>
        public const string Name = "name";

        public const string Bias = "bias";

        public const string StandardOffset = "standardOffset";

        public const string DaylightOffset = "daylightOffset";
    }
}
