using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Provides the status of a SharePoint or OneDrive for Business versioned file, i.e. rather the file is published or draft.
    /// This feature is available in all SharePoint and OneDrive for Business libraries with the versioning setting of requiring approval enabled.
    /// Otherwise, all fields in the PublicationProperties class are set to null.
    /// </summary>
    public class PublicationProperties : ICreatable, IUpdatable
    {
        /// <summary>
        /// Gets the publication status of the current versionId. 
        /// Can be Draft - The item is a draft version that is visible only to the author, modified but not published state or Published state.
        /// </summary>
        public PublicationLevel Level;

        /// <summary>
        /// Gets the unique identifier for the version of this file. 
        /// Only returned in the response of versions, the versionId value retrieved through this call can be used with Get driveItem versions.
        /// </summary>
        public string VersionId;

        /// <summary>
        /// Initializes a new instance of the <see cref="PublicationProperties" /> class.
        /// </summary>
        public PublicationProperties()
        {
        }

        /// <summary>
        /// Level keeps its default enum value when the response has no "level" key.
        /// </summary>
        internal PublicationProperties(Json.Parser.JsonObject e)
        {
            string publicationLevelValue = e.GetStringValue("level");

            if (publicationLevelValue != null)
            {
                Level = StringHelper.GetPublicationLevel(publicationLevelValue);
            }

            VersionId = e.GetStringValue("versionId");
        }

        /// <summary>
        /// Gets the JSON representation of the object for creating purposes.
        /// </summary>           
        /// <returns>JSON object.</returns>
        public string ToCreateJson()
        {
            // Level is always written, even when unset, so a default instance still sends its
            // default level.
            string json = "{";

            json += "\"level\":\"" + StringHelper.GetPublicationLevelString(Level) + "\",";

            // Unlike ToUpdateJson, an empty VersionId is skipped here as well as a null one.
            if (!string.IsNullOrEmpty(VersionId))
            {
                json += "\"versionId\":\"" + VersionId + "\",";
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        /// <summary>
        /// Gets the JSON representation of the object for updating purposes.
        /// </summary>           
        /// <returns>JSON object.</returns>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Gets the JSON representation of the object for updating specific properties only.
        /// </summary>           
        /// <param name="propertyNames">Specified properties names</param>
        /// <returns>JSON object.</returns>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // Null and an empty list both mean "all properties".
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // With no names given, level is always sent. With names given, level is sent only if
            // "level" is listed; the match is case-sensitive.
            if (propertyNames.Contains("level") || propertyNames.Count == 0)
            {
                json += "\"level\":\"" + StringHelper.GetPublicationLevelString(Level) + "\",";
            }

            // If "versionId" is named explicitly it is written even when null, producing
            // "versionId":"".
            if (propertyNames.Contains("versionId") || (propertyNames.Count == 0 && VersionId != null))
            {
                json += "\"versionId\":\"" + VersionId + "\",";
            }

            // Removes the trailing comma. With names that match nothing, the result is "{}".
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
    }
}
