/*
 * Holds a reply to a workbook comment, shaped like Comment: a read-only id set from JSON plus
 * writable content and content type fields.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class CommentReply
    {
        private readonly string id;
        public string Content;
        public string ContentType;

        public string Id
        {
            get
            {
                return id;
            }
        }

        public CommentReply()
        {

        }

        internal CommentReply(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            Content = jsonObject.GetStringValue("content");
            ContentType = jsonObject.GetStringValue("contentType");
        }
    }
}
