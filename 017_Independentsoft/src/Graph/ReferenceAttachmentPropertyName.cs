/*
 * JSON key names for a reference attachment. The first six match AttachmentPropertyName; the rest
 * cover folder, permission, preview, provider, source and thumbnail fields.
 */
namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class ReferenceAttachmentPropertyName
    {
        public const string Id = "id";

        public const string ContentType = "contentType";

        public const string IsInline = "isInline";

        /// <summary>
        /// The member is LastModifiedTime, but its key is lastModifiedDateTime.
        /// </summary>
        public const string LastModifiedTime = "lastModifiedDateTime";

        public const string Name = "name";

        public const string Size = "size";

        public const string IsFolder = "isFolder";

        public const string Permission = "permission";

        public const string PreviewUrl = "previewUrl";

        public const string ProviderType = "providerType";

        public const string SourceUrl = "sourceUrl";

        public const string ThumbnailUrl = "thumbnailUrl";
    }
}
