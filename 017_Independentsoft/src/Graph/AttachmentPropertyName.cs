namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class AttachmentPropertyName
    {
        /// <summary>
        /// Field names shared by all attachment kinds.
        /// </summary>
        public const string Id = "id";

        public const string ContentType = "contentType";

        public const string IsInline = "isInline";

        /// <summary>
        /// The property name drops "Date" while the JSON key keeps it.
        /// </summary>
        public const string LastModifiedTime = "lastModifiedDateTime";

        public const string Name = "name";

        public const string Size = "size";
    }
}
