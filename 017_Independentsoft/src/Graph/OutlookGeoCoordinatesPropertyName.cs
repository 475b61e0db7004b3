namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class OutlookGeoCoordinatesPropertyName
    {
        /// <summary>
        /// JSON keys for geo coordinates, including how accurate the position and altitude are.
        /// </summary>
        public const string Accuracy = "accuracy";

        public const string Altitude = "altitude";

        public const string AltitudeAccuracy = "altitudeAccuracy";

        public const string Latitude = "latitude";

        public const string Longitude = "longitude";
    }
}
