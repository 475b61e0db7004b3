/*
 * Holds the folder facet of a drive item: the child count, read as an int, and a FolderView of
 * display settings that is built only when a nested "view" object is present.
 */
namespace Independentsoft.Graph.Files
{
	public class FolderProperties
	{
		private readonly int childCount;
		
		private readonly FolderView view;

		public int ChildCount
		{
			get { return childCount; }
		}

		public FolderView View
		{
			get { return view; }
		}

		public FolderProperties()
		{

		}

		internal FolderProperties(Independentsoft.Json.Parser.JsonObject json)
		{
			childCount = json.GetIntValue("childCount");

			Independentsoft.Json.Parser.JsonObject viewValue = json.GetObjectValue("view");
			if (viewValue != null)
			{
				view = new FolderView(viewValue);
			}
		}
	}
}
