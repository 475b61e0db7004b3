namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class AssignedLicensePropertyName
    {
        /// <summary>
        /// JSON field names for an assigned license.
        /// </summary>
        public const string DisabledPlans = "disabledPlans";

        public const string SkuId = "skuId";
    }
}
