/*
 * Holds a workbook comment read from JSON. The id is fixed at construction and read-only, while
 * content and content type are public fields a caller may change.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class Comment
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

        public Comment()
        {

        }

        internal Comment(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            Content = jsonObject.GetStringValue("content");
            ContentType = jsonObject.GetStringValue("contentType");
        }
    }
}
