/*
 * Lightweight id and name reference to a content type, read from a JSON object; ToString returns
 * the name, or null if it is absent.
 */
namespace Independentsoft.Graph.Sites
{
    public class ContentTypeInfo
    {
        public string Id;
        public string Name;

        public ContentTypeInfo()
        {
        }

        internal ContentTypeInfo(Json.Parser.JsonObject objectValue)
        {
            this.Id = objectValue.GetStringValue("id");
            this.Name = objectValue.GetStringValue("name");
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
