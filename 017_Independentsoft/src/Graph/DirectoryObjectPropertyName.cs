namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class DirectoryObjectPropertyName
    {
        /// <summary>
        /// JSON key for a directory object's identifier.
        /// </summary>
        public const string Id = "id";
    }
}
