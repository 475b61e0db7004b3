/*
 * Wraps a group id and builds its request path under the v1.0 groups endpoint.
 */
namespace Independentsoft.Graph.Groups
{
    public class GroupId : ResourceId
    {
        public GroupId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                // For example, id "abc" gives "/v1.0/groups/abc".
                return "/v1.0/groups/" + Id;
            }
        }
    }
}
