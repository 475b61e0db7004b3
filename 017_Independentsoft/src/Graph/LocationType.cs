namespace Independentsoft.Graph
{
    /// <summary>
    /// Defines the location type. The possible values are: default, conferenceRoom, homeAddress, businessAddress, geoCoordinates, streetAddress, hotel, restaurant, localBusiness, and postalAddress.
    /// </summary>
    public enum LocationType
    {
        /// <summary>
        /// Conference Room.
        /// </summary>
        ConferenceRoom,

        /// <summary>
        /// Home Address.
        /// </summary>
        HomeAddress,

        /// <summary>
        /// Businness Address.
        /// </summary>
        BusinessAddress,

        /// <summary>
        /// Geo Coordinates.
        /// </summary>
        GeoCoordinates,

        /// <summary>
        /// Street Address.
        /// </summary>
        StreetAddress,

        /// <summary>
        /// Hotel.
        /// </summary>
        Hotel,

        /// <summary>
        /// Restaurent.
        /// </summary>
        Restaurant,

        /// <summary>
        /// Local Business.
        /// </summary>
        LocalBusiness,

        /// <summary>
        /// Postal Address.
        /// </summary>
        PostalAddress,

        /// <summary>
        /// Default.
        /// </summary>
        Default
    }
}
