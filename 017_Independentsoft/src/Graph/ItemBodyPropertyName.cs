namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class ItemBodyPropertyName
    {
        /// <summary>
        /// JSON keys for an item body's content and its format.
        /// </summary>
        public const string Content = "content";

        public const string ContentType = "contentType";
    }
}
