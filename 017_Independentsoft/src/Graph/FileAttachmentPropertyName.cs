/*
 * JSON key names for a file attachment; the first six match AttachmentPropertyName, and the last
 * three add content ID, location and data.
 */
namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class FileAttachmentPropertyName
    {
        public const string Id = "id";

        public const string ContentType = "contentType";

        public const string IsInline = "isInline";

        public const string LastModifiedTime = "lastModifiedDateTime";

        public const string Name = "name";

        public const string Size = "size";

        public const string ContentId = "contentId";

        public const string ContentLocation = "contentLocation";

        /// <summary>
        /// The member is named Content, but its JSON key is contentBytes.
        /// </summary>
        public const string Content = "contentBytes";
    }
}
