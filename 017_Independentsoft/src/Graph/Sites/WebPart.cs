namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// Represents an instance of a web part on a page.
    /// </summary>
    public class WebPart : ICreatable, IUpdatable
    {
        public string Type;
        public SitePageData Data;

        public WebPart() { }

        internal WebPart(Json.Parser.JsonObject jsonObject)
        {
            Type = jsonObject.GetStringValue("@odata.type");
            Json.Parser.JsonObject dataObject = jsonObject.GetObjectValue("data");

            if (dataObject != null)
            {
                Data = new SitePageData(dataObject);
            }
        }

        /// <summary>
        /// Serializes the object to a string in JSON format for adding operation.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            // An empty Type is skipped, so the create body can be just "{}".
            if (!string.IsNullOrEmpty(Type))
            {
                json += Json.JsonUtil.ToJsonNameValue("@odata.type", Type);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        /// <summary>
        /// Serializes the object to a string in JSON format for update operation.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Serializes the object to a string in JSON format for update operation.
        /// </summary>
        public string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = "{";

            // Unlike ToCreateJson, an empty but non-null Type is still written when no names are
            // given.
            if (propertyNames.Contains("@odata.type") || (propertyNames.Count == 0 && Type != null))
            {
                json += Json.JsonUtil.ToJsonNameValue("@odata.type", Type);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
    }
}
