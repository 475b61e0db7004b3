/*
 * Describes one identity read from a JSON object: id, display name and tenant id as strings, plus
 * a ThumbnailSet when a nested "thumbnailSet" object is present.
 */
namespace Independentsoft.Graph.Files
{
	public class Identity
	{
		private readonly string id;
		private readonly string displayName;
		private readonly string tenantId;
		private readonly ThumbnailSet thumbnails;

		public string Id
		{
			get { return id; }
		}

		public string DisplayName
		{
			get { return displayName; }
		}

		public string TenantId
		{
			get { return tenantId; }
		}

		public ThumbnailSet Thumbnails
		{
			get { return thumbnails; }
		}

		public Identity()
		{

		}

		internal Identity(Independentsoft.Json.Parser.JsonObject json)
		{
			id = json.GetStringValue("id");
			displayName = json.GetStringValue("displayName");
			tenantId = json.GetStringValue("tenantId");

			// The nested key is "thumbnailSet" even though the property is named Thumbnails; a
			// null lookup leaves Thumbnails null.
			Independentsoft.Json.Parser.JsonObject thumbnailsValue = json.GetObjectValue("thumbnailSet");
			if (thumbnailsValue != null)
			{
				thumbnails = new ThumbnailSet(thumbnailsValue);
			}
		}

		/// <summary>
		/// Returns DisplayName, so an identity read without "displayName" prints as null.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}
	}
}
