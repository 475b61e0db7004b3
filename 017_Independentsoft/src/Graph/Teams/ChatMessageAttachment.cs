/*
 * Holds the string members of one message attachment, copied one for one from a JSON object by the
 * internal constructor or set by hand through the public fields. ToString shows the attachment's
 * name, which is null when unset.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class ChatMessageAttachment
    {
        public string Id;
        public string ContentType;
        public string ContentUrl;
        public string Content;
        public string Name;
        public string ThumbnailUrl;

        public ChatMessageAttachment()
        {
        }

        internal ChatMessageAttachment(JsonObject json)
        {
            Id = json.GetStringValue("id");
            ContentType = json.GetStringValue("contentType");
            ContentUrl = json.GetStringValue("contentUrl");
            Content = json.GetStringValue("content");
            Name = json.GetStringValue("name");
            ThumbnailUrl = json.GetStringValue("thumbnailUrl");
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
