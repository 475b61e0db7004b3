// Graph enum named by 017's Graph files and missing from the repo; members are the ones the files name plus the service's values.
namespace Independentsoft.Graph
{
	public enum Month
	{
		None,
		January,
		February,
		March,
		April,
		May,
		June,
		July,
		August,
		September,
		October,
		November,
		December
	}
}
