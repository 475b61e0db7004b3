/*
 * Wraps a drive id and builds its Graph v1.0 drive request path.
 */
namespace Independentsoft.Graph.Files
{
    public class DriveId : ResourceId
    {
        public DriveId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                // For example, id "abc" gives "/v1.0/drives/abc".
                return "/v1.0/drives/" + Id;
            }
        }
    }
}
