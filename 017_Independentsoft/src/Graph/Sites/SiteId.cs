/*
 * Turns a site identifier into a resource path under the sites segment.
 */
namespace Independentsoft.Graph.Sites
{
    public class SiteId : ResourceId
    {
        public SiteId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                // Id is appended unescaped, so an id of abc yields sites/abc.
                return "sites/" + Id;
            }
        }
    }
}
