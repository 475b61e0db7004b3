// Names used in json, called by 017's Graph files and missing from the repo; written like the *PropertyName classes beside them.
namespace Independentsoft.Graph
{
	public static class ItemPropertyName
	{
		public const string Id = "id";
	}
}
