namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class OutlookCategoryPropertyName
    {
        /// <summary>
        /// JSON keys for a category.
        /// </summary>
        public const string Id = "id";

        public const string DisplayName = "displayName";

        public const string Color = "color";
    }
}
