// Graph enum named by 017's Graph files and missing from the repo; members are the ones the files name plus the service's values.
namespace Independentsoft.Graph.Groups
{
	public enum GroupVisibility
	{
		None,
		Public,
		Private,
		HiddenMembership
	}
}
