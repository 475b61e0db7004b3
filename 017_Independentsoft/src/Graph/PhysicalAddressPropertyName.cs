namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class PhysicalAddressPropertyName
    {
        /// <summary>
        /// Country maps to "countryOrRegion".
        /// </summary>
        public const string City = "city";

        public const string Country = "countryOrRegion";

        public const string PostalCode = "postalCode";

        public const string PostOfficeBox = "postOfficeBox";

        public const string State = "state";

        public const string Street = "street";

        public const string Type = "type";
    }
}
