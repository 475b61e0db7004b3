/*
 * Represents one drive item parsed from a JSON object. The internal constructor walks the keys in
 * a fixed order and copies strings, times and the size straight into fields. For each facet key,
 * such as "file", "folder", "audio" or "photo", it builds the matching properties object only when
 * the nested object is non-null. Which facet properties are set therefore shows which kinds of
 * data the JSON carried. Content, Description, Name and ParentReference are public writable
 * fields; all other data is readonly and exposed by getters.
 */
using System;

namespace Independentsoft.Graph.Files
{
	public class DriveItem
	{
		private readonly string id;
		private readonly AudioProperties audioProperties;
		/// <summary>
		/// The JSON constructor never fills Content, so it stays null until a caller assigns it.
		/// </summary>
		public byte[] Content;
		private readonly IdentitySet createdBy;
		private readonly DateTime createdTime;
		private readonly string cTag;
		private readonly DeletedProperties deletedProperties;
		public string Description;
		/// <summary>
		/// None remains the value unless the JSON holds a "specialFolder" string.
		/// </summary>
		private readonly StandardDriveFolder standardFolder = StandardDriveFolder.None;
		private readonly string eTag;
		private readonly FileProperties fileProperties;
		private readonly FileSystemInfo fileSystemInfo;
		private readonly FolderProperties folderProperties;
		private readonly ImageProperties imageProperties;
		private readonly IdentitySet lastModifiedBy;
		private readonly DateTime lastModifiedTime;
		private readonly GeoCoordinates location;
		public string Name;
		private readonly PackageProperties packageProperties;
		/// <summary>
		/// Unlike most members, ParentReference is a writable field, yet the JSON constructor still
		/// fills it from "parentReference" when that object is present.
		/// </summary>
		public ItemReference ParentReference;
		private readonly PendingOperations pendingOperations;
		private readonly PhotoProperties photoProperties;
		private readonly PublicationProperties publicationProperties;
		private readonly RemoteItemProperties remoteItemProperties;
		/// <summary>
		/// Only records that a "root" object existed; none of that object's contents are copied.
		/// </summary>
		private readonly RootProperties rootProperties;
		private readonly SearchResultProperties searchResultProperties;
		private readonly Shared shared;
		private readonly SharePointIds sharePointIds;
		/// <summary>
		/// Size is a 64-bit value read with GetLongValue, so it is not limited to int range.
		/// </summary>
		private readonly long size;
		private readonly VideoProperties videoProperties;
		private readonly string webDavUrl;
		private readonly string webUrl;

		public string Id
		{
			get { return id; }
		}

		public AudioProperties AudioProperties
		{
			get { return audioProperties; }
		}

		public IdentitySet CreatedBy
		{
			get { return createdBy; }
		}

		public DateTime CreatedTime
		{
			get { return createdTime; }
		}

		public string CTag
		{
			get { return cTag; }
		}

		public DeletedProperties DeletedProperties
		{
			get { return deletedProperties; }
		}

		public string ETag
		{
			get { return eTag; }
		}

		public FileProperties FileProperties
		{
			get { return fileProperties; }
		}

		public FileSystemInfo FileSystemInfo
		{
			get { return fileSystemInfo; }
		}

		public FolderProperties FolderProperties
		{
			get { return folderProperties; }
		}

		public ImageProperties ImageProperties
		{
			get { return imageProperties; }
		}

		public IdentitySet LastModifiedBy
		{
			get { return lastModifiedBy; }
		}

		public DateTime LastModifiedTime
		{
			get { return lastModifiedTime; }
		}

		public GeoCoordinates Location
		{
			get { return location; }
		}

		public PackageProperties PackageProperties
		{
			get { return packageProperties; }
		}

		public PendingOperations PendingOperations
		{
			get { return pendingOperations; }
		}

		public PhotoProperties PhotoProperties
		{
			get { return photoProperties; }
		}

		public PublicationProperties PublicationProperties
		{
			get { return publicationProperties; }
		}

		public RemoteItemProperties RemoteItemProperties
		{
			get { return remoteItemProperties; }
		}

		public RootProperties RootProperties
		{
			get { return rootProperties; }
		}

		public SearchResultProperties SearchResultProperties
		{
			get { return searchResultProperties; }
		}

		public Shared Shared
		{
			get { return shared; }
		}

		public SharePointIds SharePointIds
		{
			get { return sharePointIds; }
		}

		public long Size
		{
			get { return size; }
		}

		public StandardDriveFolder StandardFolder
		{
			get { return standardFolder; }
		}

		public VideoProperties VideoProperties
		{
			get { return videoProperties; }
		}

		public string WebDavUrl
		{
			get { return webDavUrl; }
		}

		public string WebUrl
		{
			get { return webUrl; }
		}

		/// <summary>
		/// Leaves every readonly member at its default permanently; only the four public fields can
		/// be set afterwards.
		/// </summary>
		public DriveItem()
		{
		}

		/// <summary>
		/// Each step writes only its own field, so the order of the steps carries no dependency
		/// between them.
		/// </summary>
		internal DriveItem(Independentsoft.Json.Parser.JsonObject json)
		{
			id = json.GetStringValue("id");

			// Every facet follows this pattern: look up the nested object, then construct the
			// wrapper only when the lookup is non-null. An absent facet therefore leaves its
			// property null.
			Independentsoft.Json.Parser.JsonObject audioPropertiesValue = json.GetObjectValue("audio");
			if (audioPropertiesValue != null)
			{
				audioProperties = new AudioProperties(audioPropertiesValue);
			}

			Independentsoft.Json.Parser.JsonObject createdByValue = json.GetObjectValue("createdBy");
			if (createdByValue != null)
			{
				createdBy = new IdentitySet(createdByValue);
			}

			// The timestamps come from "createdDateTime" and "lastModifiedDateTime", which are
			// spelled differently from the fields they fill.
			createdTime = json.GetDateTimeValue("createdDateTime");
			cTag = json.GetStringValue("cTag");

			Independentsoft.Json.Parser.JsonObject deletedPropertiesValue = json.GetObjectValue("deleted");
			if (deletedPropertiesValue != null)
			{
				deletedProperties = new DeletedProperties(deletedPropertiesValue);
			}

			Description = json.GetStringValue("description");
			eTag = json.GetStringValue("eTag");

			// A non-null FileProperties marks file data such as a MIME type and hashes. A non-null
			// FolderProperties, read from "folder" below, marks folder data such as a child count.
			Independentsoft.Json.Parser.JsonObject filePropertiesValue = json.GetObjectValue("file");

			if (filePropertiesValue != null)
			{
				fileProperties = new FileProperties(filePropertiesValue);
			}

			Independentsoft.Json.Parser.JsonObject fileSystemInfoValue = json.GetObjectValue("fileSystemInfo");
			if (fileSystemInfoValue != null)
			{
				fileSystemInfo = new FileSystemInfo(fileSystemInfoValue);
			}

			Independentsoft.Json.Parser.JsonObject folderPropertiesValue = json.GetObjectValue("folder");
			if (folderPropertiesValue != null)
			{
				folderProperties = new FolderProperties(folderPropertiesValue);
			}

			Independentsoft.Json.Parser.JsonObject imagePropertiesValue = json.GetObjectValue("image");
			if (imagePropertiesValue != null)
			{
				imageProperties = new ImageProperties(imagePropertiesValue);
			}

			Independentsoft.Json.Parser.JsonObject lastModifiedByValue = json.GetObjectValue("lastModifiedBy");
			if (lastModifiedByValue != null)
			{
				lastModifiedBy = new IdentitySet(lastModifiedByValue);
			}

			lastModifiedTime = json.GetDateTimeValue("lastModifiedDateTime");

			Independentsoft.Json.Parser.JsonObject locationValue = json.GetObjectValue("location");
			if (locationValue != null)
			{
				location = new GeoCoordinates(locationValue);
			}

			Name = json.GetStringValue("name");

			Independentsoft.Json.Parser.JsonObject packagePropertiesValue = json.GetObjectValue("package");
			if (packagePropertiesValue != null)
			{
				packageProperties = new PackageProperties(packagePropertiesValue);
			}

			Independentsoft.Json.Parser.JsonObject parentReferenceValue = json.GetObjectValue("parentReference");
			if (parentReferenceValue != null)
			{
				ParentReference = new ItemReference(parentReferenceValue);
			}

			Independentsoft.Json.Parser.JsonObject pendingOperationsValue = json.GetObjectValue("pendingOperations");
			if (pendingOperationsValue != null)
			{
				pendingOperations = new PendingOperations(pendingOperationsValue);
			}

			Independentsoft.Json.Parser.JsonObject photoPropertiesValue = json.GetObjectValue("photo");
			if (photoPropertiesValue != null)
			{
				photoProperties = new PhotoProperties(photoPropertiesValue);
			}

			Independentsoft.Json.Parser.JsonObject publicationPropertiesValue = json.GetObjectValue("publication");
			if (publicationPropertiesValue != null)
			{
				publicationProperties = new PublicationProperties(publicationPropertiesValue);
			}

			Independentsoft.Json.Parser.JsonObject remoteItemPropertiesValue = json.GetObjectValue("remoteItem");
			if (remoteItemPropertiesValue != null)
			{
				remoteItemProperties = new RemoteItemProperties(remoteItemPropertiesValue);
			}

			// Only the presence of "root" matters here. RootProperties is built with its
			// parameterless constructor and receives nothing from the JSON.
			if (json.GetObjectValue("root") != null)
			{
				rootProperties = new RootProperties();
			}

			Independentsoft.Json.Parser.JsonObject searchResultPropertiesValue = json.GetObjectValue("searchResult");
			if (searchResultPropertiesValue != null)
			{
				searchResultProperties = new SearchResultProperties(searchResultPropertiesValue);
			}

			Independentsoft.Json.Parser.JsonObject sharedValue = json.GetObjectValue("shared");
			if (sharedValue != null)
			{
				shared = new Shared(sharedValue);
			}

			Independentsoft.Json.Parser.JsonObject sharePointIdsValue = json.GetObjectValue("sharepointIds");
			if (sharePointIdsValue != null)
			{
				sharePointIds = new SharePointIds(sharePointIdsValue);
			}

			size = json.GetLongValue("size");

			// The JSON key is "specialFolder" and the parse ignores case, so any casing of a
			// StandardDriveFolder member name matches. A name outside the enum makes Enum.Parse
			// throw ArgumentException.
			string standardFolderValue = json.GetStringValue("specialFolder");
			if (standardFolderValue != null)
			{
				standardFolder = (StandardDriveFolder)Enum.Parse(typeof(StandardDriveFolder), standardFolderValue, true);
			}

			Independentsoft.Json.Parser.JsonObject videoPropertiesValue = json.GetObjectValue("video");
			if (videoPropertiesValue != null)
			{
				videoProperties = new VideoProperties(videoPropertiesValue);
			}

			// WebDavUrl returns the value of the "@microsoft.graph.downloadUrl" annotation key
			// that is read here.
			webDavUrl = json.GetStringValue("@microsoft.graph.downloadUrl");
			webUrl = json.GetStringValue("webUrl");
		}

		/// <summary>
		/// Returns Name, which is null if the JSON had no "name" or a caller cleared it.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
