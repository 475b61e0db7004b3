/*
 * Pairs a column's id and name as parsed from a content type's columnLinks array; ToString shows
 * the name.
 */
namespace Independentsoft.Graph.Sites
{
    public class ColumnLink
    {
        public string Id;
        public string Name;

        public ColumnLink()
        {
        }

        internal ColumnLink(Json.Parser.JsonObject objectValue)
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
