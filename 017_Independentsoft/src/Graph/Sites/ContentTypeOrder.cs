/*
 * A content type's position in its list order and whether it is the default, read from the JSON
 * keys "position" and "default".
 */
namespace Independentsoft.Graph.Sites
{
    public class ContentTypeOrder
    {
        public bool IsDefault;
        public int Position;

        public ContentTypeOrder()
        {
        }

        internal ContentTypeOrder(Json.Parser.JsonObject objectValue)
        {
            this.IsDefault = objectValue.GetBooleanValue("default");
            this.Position = objectValue.GetIntValue("position");
        }
    }
}
