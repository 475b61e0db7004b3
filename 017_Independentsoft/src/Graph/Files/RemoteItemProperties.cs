using System;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Remote item data, if the item is shared from a drive other than the one being accessed.
    /// </summary>
    public class RemoteItemProperties
    {
        private readonly string id;
        private readonly IdentitySet createdBy;
        private readonly DateTime createdTime;
        private readonly FileProperties fileProperties;
        private readonly FileSystemInfo fileSystemInfo;
        private readonly FolderProperties folderProperties;
        private readonly IdentitySet lastModifiedBy;
        private readonly DateTime lastModifiedTime;
        private readonly string name;
        private readonly PackageProperties packageProperties;
        private readonly ItemReference parentReference;
        private readonly Shared shared;
        private readonly SharePointIds sharePointIds;
        private readonly long size;
        private readonly string webDavUrl; 
        private readonly string webUrl;

        /// <summary>
        /// Gets the unique identifier of the remote item in its drive.
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Gets identity of the user, device, or application which created the item.
        /// </summary>
        public IdentitySet CreatedBy
        {
            get { return createdBy; }
        }

        /// <summary>
        /// Gets the date and time that the item was created.
        /// </summary>
        public DateTime CreatedTime
        {
            get { return createdTime; }
        }

        /// <summary>
        /// Gets file specific properties, i.e. hashes, if the remote item in OneDrive is a file.
        /// </summary>
        public FileProperties FileProperties
        {
            get { return fileProperties; }
        }

        /// <summary>
        /// Get the fileSystemInfo object, if the remote item in OneDrive is a file.
        /// </summary>
        public FileSystemInfo FileSystemInfo
        {
            get { return fileSystemInfo; }
        }

        /// <summary>
        /// Get the folder property, if the remote item in OneDrive is a folder.
        /// </summary>
        public FolderProperties FolderProperties
        {
            get { return folderProperties; }
        }

        /// <summary>
        /// Gets identity of the user, device, or application which last modified the item.
        /// </summary>
        public IdentitySet LastModifiedBy
        {
            get { return lastModifiedBy; }
        }

        /// <summary>
        /// Gets the date and time that the item was last modified.
        /// </summary>
        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
        }

        /// <summary>
        /// Gets the name of the remote item in OneDrive.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Gets package metadata, i.e. type, if the remote item in OneDrive is a package.
        /// </summary>
        public PackageProperties PackageProperties
        {
            get { return packageProperties; }
        }

        /// <summary>
        /// Gets the item's parent reference, which will contain the driveId to build a composite id used by the sharing APIs.
        /// </summary>
        public ItemReference ParentReference
        {
            get { return parentReference; }
        }

        /// <summary>
        /// Gets the shared object, which indicates the shared scope of the item, if the remote item in OneDrive has been shared.
        /// </summary>
        public Shared Shared
        {
            get { return shared; }
        }

        /// <summary>
        /// Gets the sharePointIds object.
        /// </summary>
        public SharePointIds SharePointIds
        {
            get { return sharePointIds; }
        }

        /// <summary>
        /// Gets the size of the remote item in OneDrive.
        /// </summary>
        public long Size
        {
            get { return size; }
        }

        /// <summary>
        /// Gets the URL used for WebDAV to access the remote item in OneDrive.
        /// </summary>
        public string WebDavUrl
        {
            get { return webDavUrl; }
        }

        /// <summary>
        /// Gets the URL to display the remote item in OneDrive.
        /// </summary>
        public string WebUrl
        {
            get { return webUrl; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteItemProperties" /> class.
        /// </summary>
        public RemoteItemProperties()
        {
        }

        /// <summary>
        /// Builds a remote item from a response. Nested objects stay null when their key is
        /// missing, so at most one of FileProperties, FolderProperties or PackageProperties is
        /// normally set, according to the item kind.
        /// </summary>
        internal RemoteItemProperties(Json.Parser.JsonObject e)
        {
            id = e.GetStringValue("id");

            Json.Parser.JsonObject createdByValue = e.GetObjectValue("createdBy");

            if (createdByValue != null)
            {
                createdBy = new IdentitySet(createdByValue);
            }

            // Date values for absent keys fall back to the getter's default.
            createdTime = e.GetDateTimeValue("createdDateTime");

            // The JSON key "file" maps to FileProperties; keys and property names differ for file,
            // folder and package.
            Json.Parser.JsonObject fileValue = e.GetObjectValue("file");

            if (fileValue != null)
            {
                fileProperties = new FileProperties(fileValue);
            }

            Json.Parser.JsonObject fileSystemInfoValue = e.GetObjectValue("fileSystemInfo");

            if (fileSystemInfoValue != null)
            {
                fileSystemInfo = new FileSystemInfo(fileSystemInfoValue);
            }

            Json.Parser.JsonObject folderValue = e.GetObjectValue("folder");

            if (folderValue != null)
            {
                folderProperties = new FolderProperties(folderValue);
            }

            Json.Parser.JsonObject lastModifiedByObject = e.GetObjectValue("lastModifiedBy");

            if (lastModifiedByObject != null)
            {
                lastModifiedBy = new IdentitySet(lastModifiedByObject);
            }

            lastModifiedTime = e.GetDateTimeValue("lastModifiedDateTime");
            name = e.GetStringValue("name");

            Json.Parser.JsonObject packageValue = e.GetObjectValue("package");

            if (packageValue != null)
            {
                packageProperties = new PackageProperties(packageValue);
            }

            Json.Parser.JsonObject parentReferenceValue = e.GetObjectValue("parentReference");

            if (parentReferenceValue != null)
            {
                parentReference = new ItemReference(parentReferenceValue);
            }

            Json.Parser.JsonObject sharedValue = e.GetObjectValue("shared");

            if (sharedValue != null)
            {
                shared = new Shared(sharedValue);
            }

            Json.Parser.JsonObject sharePointIdsValue = e.GetObjectValue("sharePointIds");

            if (sharePointIdsValue != null)
            {
                sharePointIds = new SharePointIds(sharePointIdsValue);
            }

            // Size falls back to the getter default, likely 0, when absent, so an empty file and a
            // missing size look the same.
            size = e.GetLongValue("size");
            webDavUrl = e.GetStringValue("webDavUrl");
            webUrl = e.GetStringValue("webUrl");
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Returns null when the response carried no name.
            return Name;
        }
    }
}
