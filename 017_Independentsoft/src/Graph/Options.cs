// The query options and the collection answer that the option-based GraphClient files (GraphClient.CalendarsWithOptions.cs,
// GraphClient.CalendarGroupsWithOptions.cs) call and that are missing from the repo. The files send Top and Skip always, and Select, Expand,
// OrderBy and Filter when set; a collection answer holds its items ("value") and the address of the next page.
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Options
{
	public abstract class GetOptions
	{
		// The service's own page size when a request names none.
		public int Top = 10;
		public int Skip;
		public IList<string> Select = new List<string>();
		public IList<string> Expand = new List<string>();
		public string OrderBy;
		public string Filter;
	}

	public class CalendarGetOptions : GetOptions
	{
	}

	public class CalendarGroupGetOptions : GetOptions
	{
	}
}

namespace Independentsoft.Graph
{
	public class Response<T>
	{
		public IList<T> Value = new List<T>();
		public string NextLink;

		internal Response(JsonObject json)
		{
			foreach (JsonValue item in json.GetArrayValues(GraphResource.ValueName))
			{
				Value.Add((T)JsonSerializer.Create(typeof(T), (JsonObject)item));
			}

			NextLink = json.GetStringValue("@odata.nextLink");
		}
	}

	internal static partial class JsonSerializer
	{
		// An object of the model from its JSON: the type's own JSON constructor reads it.
		internal static object Create(System.Type type, JsonObject json)
		{
			return System.Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { json }, null);
		}

		internal static async Task<object> DeserializeAsync(Stream stream, System.Type type)
		{
			string text = await new StreamReader(stream).ReadToEndAsync().ConfigureAwait(false);
			JsonObject json = text.Trim().Length > 0 ? new JsonParser(new StringReader(text)).Parse() as JsonObject : null;
			return json != null ? Create(type, json) : null;
		}

		// The object's JSON as its create body (ICreatable).
		internal static async Task SerializeAsync(Stream stream, object value)
		{
			StreamWriter writer = new StreamWriter(stream, new System.Text.UTF8Encoding(false));
			await writer.WriteAsync(((ICreatable)value).ToCreateJson()).ConfigureAwait(false);
			await writer.FlushAsync().ConfigureAwait(false);
		}
	}
}
