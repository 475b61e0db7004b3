using System.Collections.Generic;
using System.Linq;

namespace Independentsoft.Graph
{
	using Json.Parser;

	/// <summary>
	/// Website associated with the contact.
	/// </summary>
	public class Website : ICreatable, IUpdatable
	{
		public string? Address;

		public string? DisplayName;

		/// <summary>
		/// Other is both the default and the "unset" marker for updates, so an explicit Other is
		/// sent only when "type" is named.
		/// </summary>
		public WebsiteType Type = WebsiteType.Other;

		/// <summary>
		/// Initializes a new instance of the Website class.
		/// </summary>
		public Website()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Website class.
		/// </summary>
		/// <param name="address">Address of the website.</param>
		public Website(string address)
		{
			Address = address;
		}

		/// <summary>
		/// Initializes a new instance of the Website class.
		/// </summary>
		/// <param name="address">Address of the website.</param>
		/// <param name="displayName">DisplayName</param>
		public Website(string address, string displayName)
		{
			Address = address;
			DisplayName = displayName;
		}

		/// <summary>
		/// Initializes a new instance of the Website class.
		/// </summary>
		/// <param name="address">Address of the website.</param>
		/// <param name="displayName">DisplayName</param>
		/// <param name="type">Type</param>
		public Website(string address, string displayName, WebsiteType type)
		{
			Address = address;
			DisplayName = displayName;
			Type = type;
		}

		/// <summary>
		/// Type stays Other when the reply omits it.
		/// </summary>
		internal Website(JsonObject jsonObject)
		{
			Address = jsonObject.GetStringValue("address");
			DisplayName = jsonObject.GetStringValue("displayName");

			string? type = jsonObject.GetStringValue("type");
			
			if (type != null)
			{
				Type = WebsiteTypeHelper.Parse(type);
			}
		}

		public string ToCreateJson()
		{
			string json = "{";

			if (Address != null)
			{
				json += JsonHelper.GetJsonStringValue("address", Address);
			}

			if (DisplayName != null)
			{
				json += JsonHelper.GetJsonStringValue("displayName", DisplayName);
			}

			// Unlike the other fields, the type is always sent on create, so a new website carries
			// Other when none was chosen.
			json += JsonHelper.GetJsonStringValue("type", WebsiteTypeHelper.ToString(Type));

			json = json.TrimEnd(',');

			json += "}";

			return json;
		}

		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// With no names, the address and display name are sent when non-null and the type when not
		/// Other. Named properties are sent regardless of their value.
		/// </summary>
		public string ToUpdateJson(IList<string>? propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string json = "{";

			if (propertyNames.Contains("address") || (propertyNames.Count == 0 && Address != null))
			{
				json += JsonHelper.GetJsonStringValue("address", Address!);
			}

			if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
			{
				json += JsonHelper.GetJsonStringValue("displayName", DisplayName!);
			}

			if (propertyNames.Contains("type") || (propertyNames.Count == 0 && Type != WebsiteType.Other))
			{
				json += JsonHelper.GetJsonStringValue("type", WebsiteTypeHelper.ToString(Type));
			}

			json = json.TrimEnd(',');

			json += "}";

			return json;
		}

		/// <summary>
		/// Returns the display name, not the address, so this is null when only an address is set.
		/// </summary>
		public override string? ToString()
		{
			return DisplayName;
		}
	}
}
