/*
 * Represents an attachment that points to a file or folder by link rather than carrying content,
 * adding link, permission and provider data to the fields inherited from Attachment. The internal
 * constructor reads both the inherited and the reference-specific fields from a parsed JSON
 * object. ToCreateJson builds the request body used to create one.
 */
using System;

namespace Independentsoft.Graph
{
    public class ReferenceAttachment : Attachment
    {
        public bool IsFolder;
        public ReferenceAttachmentPermission Permission = ReferenceAttachmentPermission.None;
        public string PreviewUrl;
        public ReferenceAttachmentProvider ProviderType = ReferenceAttachmentProvider.None;
        public string SourceUrl;
        public string ThumbnailUrl;

        public ReferenceAttachment()
        {
            
        }

        internal ReferenceAttachment(Json.Parser.JsonObject item)
        {
            Id = item.GetStringValue("id");
            ContentType = item.GetStringValue("contentType");
            IsInline = item.GetBooleanValue("isInline");
            LastModifiedTime = item.GetDateTimeValue("lastModifiedDateTime");
            Name = item.GetStringValue("name");
            Size = item.GetIntValue("size");
            IsFolder = item.GetBooleanValue("isFolder");
            string permission = item.GetStringValue("permission");
            // Permission stays None when the string is null or empty, so only a non-empty value is
            // converted. ProviderType below follows the same rule.
            if (permission != null && permission.Length > 0)
            {
                Permission = permission.ToReferenceAttachmentPermission();
            }
            PreviewUrl = item.GetStringValue("previewUrl");
            string provider = item.GetStringValue("providerType");
            if (provider != null && provider.Length > 0)
            {
                ProviderType = provider.ToReferenceAttachmentProvider();
            }
            SourceUrl = item.GetStringValue("sourceUrl");
            ThumbnailUrl = item.GetStringValue("thumbnailUrl");
        }

        public override string ToCreateJson()
        {
            // The @odata.type member always opens the object and names the attachment subtype.
            // Because it ends with a comma, the TrimEnd below is always needed, and with no other
            // field set this member is the whole result.
            string json = "{\"@odata.type\":\"#microsoft.graph.referenceAttachment\",";
            // Only name, isInline and contentType are written. IsFolder, Permission, the URLs and
            // ProviderType are read when parsing but not sent here.
            if (Name != null)
            {
                json += "\"name\":" + Json.Parser.JsonString.Quote(Name) + ",";
            }
            // isInline is written only when true, so a false value adds no key at all.
            if (IsInline)
            {
                json += "\"isInline\":true,";
            }
            if (ContentType != null)
            {
                json += "\"contentType\":" + Json.Parser.JsonString.Quote(ContentType) + ",";
            }
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
    }
}
