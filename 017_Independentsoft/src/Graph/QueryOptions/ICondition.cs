// A filter condition of a Graph query; named by 017's QueryOptions and missing from the repo. Each condition
// renders itself for $filter through ToString() and for $search through ToSearchString().
namespace Independentsoft.Graph.QueryOptions
{
	public interface ICondition
	{
		string ToSearchString();
	}
}
