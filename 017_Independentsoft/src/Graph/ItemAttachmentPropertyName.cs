namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class ItemAttachmentPropertyName
    {
        /// <summary>
        /// These keys are the same as the base attachment keys.
        /// </summary>
        public const string Id = "id";

        public const string ContentType = "contentType";

        public const string IsInline = "isInline";

        public const string LastModifiedTime = "lastModifiedDateTime";

        public const string Name = "name";

        public const string Size = "size";
    }
}
