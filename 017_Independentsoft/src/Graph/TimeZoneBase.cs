/*
 * Carries a time zone by its name alone and converts it to and from JSON. The internal constructor
 * reads "name". ToCreateJson writes the name only when it is not null. ToUpdateJson writes it when
 * "name" is in propertyNames or, with no list, when it is set.
 */
using System.Collections.Generic;

namespace Independentsoft.Graph
{
	using Json.Parser;

	/// <summary>
	/// TimeZoneBase
	/// </summary>
	public class TimeZoneBase : ICreatable, IUpdatable
	{
		public string? Name;

		/// <summary>
		/// Initializes a new instance of the TimeZoneBase class.
		/// </summary>
		public TimeZoneBase()
		{
		}

		internal TimeZoneBase(JsonObject jsonObject)
		{
			Name = jsonObject.GetStringValue("name");
		}

		public string ToCreateJson()
		{
			string json = "{";

			if (Name != null)
			{
				json += JsonHelper.GetJsonStringValue("name", Name);
			}

			json = json.TrimEnd(',');

			json += "}";

			return json;
		}

		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		public string ToUpdateJson(IList<string>? propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string json = "{";

			// Listing "name" forces the field into the output even when Name is null.
			if (propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null))
			{
				json += JsonHelper.GetJsonStringValue("name", Name!);
			}

			json = json.TrimEnd(',');

			json += "}";

			return json;
		}
	}
}
