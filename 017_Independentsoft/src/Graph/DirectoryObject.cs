/*
 * Wraps a directory object's id, read from the JSON id key, and returns that id from ToString.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public class DirectoryObject
	{
		public string Id;

		public DirectoryObject()
		{
		}

		internal DirectoryObject(JsonObject jsonObject)
		{
            Id = jsonObject.GetStringValue("id");
		}

		public override string ToString()
		{
			return Id;
		}
	}
}
