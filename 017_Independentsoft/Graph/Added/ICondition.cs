// A filter condition of a Graph query ($filter); named by 017's QueryOptions and missing from the repo. Each condition renders itself through ToString().
namespace Independentsoft.Graph.QueryOptions
{
	public interface ICondition
	{
	}
}
