/*
 * Wraps a user id and builds its "/users/" resource path.
 */
namespace Independentsoft.Graph.Users
{
    public class UserId : ResourceId
	{
		public UserId() { }

		public UserId(string id)
		{
			Id = id;
		}

		public override string Path
		{
			get
			{
				// Without an id, the path is empty.
				if (Id == null)
				{
					return "";
				}

				return "/users/" + Id;
			}
		}
	}
}
