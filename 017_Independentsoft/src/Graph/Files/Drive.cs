/*
 * Represents a drive read from a JSON object. The internal constructor copies scalar keys straight
 * into fields and parses "driveType" into the DriveType enum. It builds IdentitySet, Quota and
 * SharePointIds wrappers only for nested objects whose lookup returns non-null. Name and
 * Description are public writable fields; every other value is readonly and exposed by a getter
 * only.
 */
using System;

namespace Independentsoft.Graph.Files
{
	public class Drive
	{
		private readonly string id;
		private readonly IdentitySet createdBy;
		private readonly DateTime createdTime;
		public string Description;
		/// <summary>
		/// Business stays as the type when the JSON carries no "driveType" string, and also when
		/// the public constructor is used.
		/// </summary>
		private readonly DriveType type = DriveType.Business;
		private readonly IdentitySet lastModifiedBy;
		private readonly DateTime lastModifiedTime;
		public string Name;
		private readonly IdentitySet owner;
		private readonly Quota quota;
		private readonly SharePointIds sharePointIds;
		private readonly string webUrl;

		public string Id
		{
			get { return id; }
		}

		public IdentitySet CreatedBy
		{
			get { return createdBy; }
		}

		public DateTime CreatedTime
		{
			get { return createdTime; }
		}

		public DriveType Type
		{
			get { return type; }
		}

		public IdentitySet LastModifiedBy
		{
			get { return lastModifiedBy; }
		}

		public DateTime LastModifiedTime
		{
			get { return lastModifiedTime; }
		}

		public IdentitySet Owner
		{
			get { return owner; }
		}

		public Quota Quota
		{
			get { return quota; }
		}

		public SharePointIds SharePointIds
		{
			get { return sharePointIds; }
		}

		public string WebUrl
		{
			get { return webUrl; }
		}

		public Drive()
		{

		}

		internal Drive(Independentsoft.Json.Parser.JsonObject json)
		{
			id = json.GetStringValue("id");

			// A wrapper is built only if the lookup returns an object, so a null result leaves the
			// matching property null rather than holding an empty wrapper.
			Independentsoft.Json.Parser.JsonObject createdByValue = json.GetObjectValue("createdBy");
			if (createdByValue != null)
			{
				createdBy = new IdentitySet(createdByValue);
			}

			createdTime = json.GetDateTimeValue("createdDateTime");
			Description = json.GetStringValue("description");

			// Enum.Parse ignores case here, so "business" and "Business" both give
			// DriveType.Business. A string that names no DriveType member makes it throw
			// ArgumentException.
			string typeValue = json.GetStringValue("driveType");
			if (typeValue != null)
			{
				type = (DriveType)Enum.Parse(typeof(DriveType), typeValue, true);
			}

			Independentsoft.Json.Parser.JsonObject lastModifiedByValue = json.GetObjectValue("lastModifiedBy");
			if (lastModifiedByValue != null)
			{
				lastModifiedBy = new IdentitySet(lastModifiedByValue);
			}

			lastModifiedTime = json.GetDateTimeValue("lastModifiedDateTime");
			Name = json.GetStringValue("name");

			Independentsoft.Json.Parser.JsonObject ownerValue = json.GetObjectValue("owner");
			if (ownerValue != null)
			{
				owner = new IdentitySet(ownerValue);
			}

			Independentsoft.Json.Parser.JsonObject quotaValue = json.GetObjectValue("quota");
			if (quotaValue != null)
			{
				quota = new Quota(quotaValue);
			}

			Independentsoft.Json.Parser.JsonObject sharePointIdsValue = json.GetObjectValue("sharepointIds");
			if (sharePointIdsValue != null)
			{
				sharePointIds = new SharePointIds(sharePointIdsValue);
			}

			webUrl = json.GetStringValue("webUrl");
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
