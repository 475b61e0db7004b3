/*
 * JSON key names for a location. Several member names differ from their keys, so go by the string
 * values.
 */
namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class LocationPropertyName
    {
        public const string Address = "address";

        public const string Coordinates = "coordinates";

        public const string DisplayName = "displayName";

        /// <summary>
        /// EmailAddress, Uri and Type have a location prefix in their keys.
        /// </summary>
        public const string EmailAddress = "locationEmailAddress";

        public const string Uri = "locationUri";

        public const string Type = "locationType";

        public const string UniqueId = "uniqueId";

        public const string UniqueIdType = "uniqueIdType";
    }
}
