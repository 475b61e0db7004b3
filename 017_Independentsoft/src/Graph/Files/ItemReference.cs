using System;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Represents the reference to a drive item.
    /// </summary>
    public class ItemReference
    {
        /// <summary>
        /// Defaults to Business, so a response without driveType reports a business drive rather
        /// than an unknown one.
        /// </summary>
        private readonly DriveType driveType = DriveType.Business;
        private readonly string driveId;
        private readonly string id;
        private readonly string name;
        private readonly string path;
        private readonly string shareId;
        private readonly SharePointIds sharePointIds;

        /// <summary>
        /// Returns the identifier of the drive instance that contains the item.
        /// </summary>
        public string DriveId
        {
            get { return driveId; }
        }

        /// <summary>
        /// Identifies the type of drive.
        /// </summary>
        public DriveType DriveType
        {
            get { return driveType; }
        }

        /// <summary>
        /// Returns the item's unique identifier.
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Returns the item's name within the drive.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Returns the path that can be used to navigate to the item.
        /// </summary>
        public string Path
        {
            get { return path; }
        }

        /// <summary>
        /// Returns a unique identifier for a shared resource that can be accessed via the Shares API.
        /// </summary>
        public string ShareId
        {
            get { return shareId; }
        }

        /// <summary>
        /// Returns SharePoint identifiers for the item.
        /// </summary>
        public SharePointIds SharePointIds
        {
            get { return sharePointIds; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemReference" /> class.
        /// </summary>
        public ItemReference()
        {
        }

        internal ItemReference(Json.Parser.JsonObject e)
        {
            driveId = e.GetStringValue("driveId");

            string driveTypeString = e.GetStringValue("driveType");

            // Only overwrite the default when the key is present; otherwise the readonly field
            // keeps Business.
            if (driveTypeString != null)
            {
                driveType = StringHelper.GetDriveType(driveTypeString);
            }

            id = e.GetStringValue("id");
            name = e.GetStringValue("name");
            path = e.GetStringValue("path");
            shareId = e.GetStringValue("shareId");

            Json.Parser.JsonObject sharePointIdsValue = e.GetObjectValue("sharePointIds");

            if (sharePointIdsValue != null)
            {
                sharePointIds = new SharePointIds(sharePointIdsValue);
            }
        }

        /// <summary>
        /// Builds a minimal reference body with only driveId and id; name, path, shareId and
        /// sharePointIds are never sent.
        /// </summary>
        internal string ToJson()
        {
            string json = "{";

            if(DriveId != null)
            {
                // Values are concatenated without escaping, so an id containing a quote or
                // backslash would produce invalid JSON.
                json += "\"driveId\":\"" + DriveId + "\",";
            }

            if (Id != null)
            {
                json += "\"id\":\"" + Id + "\",";
            }

            // Removes the trailing comma left by the last appended pair. With neither value set,
            // the result is "{}".
            json = json.TrimEnd(',');
            json += "}";

            return json;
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
