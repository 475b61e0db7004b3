/*
 * Wraps a team id and builds its resource path from it.
 */
namespace Independentsoft.Graph.Teams
{
    public class TeamId : ResourceId
    {
        public TeamId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                // A null Id yields just "/teams/".
                return "/teams/" + Id;
            }
        }
    }
}
